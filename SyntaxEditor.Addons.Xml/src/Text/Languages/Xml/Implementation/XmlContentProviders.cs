using System.Text;
using System.Xml.Schema;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// The base of the XML completion item descriptions: a kind, a name, a namespace and the schema documentation, as an HTML snippet.
	/// </summary>
	internal abstract class XmlContentProviderBase : IContentProvider {

		private IXmlSchemaResolver schemaResolver;

		/// <summary>Initializes a provider that reads documentation through a schema resolver.</summary>
		protected XmlContentProviderBase(IXmlSchemaResolver schemaResolver) {
			this.schemaResolver = schemaResolver;
		}

		/// <summary>Gets the schema resolver, or <see langword="null"/>.</summary>
		protected IXmlSchemaResolver SchemaResolver {
			get { return schemaResolver; }
		}

		/// <summary>Returns the HTML snippet of the description.</summary>
		protected abstract string GetHtmlSnippet();

		/// <summary>Returns a snippet of a kind, a bold name, a namespace and the documentation of a schema object.</summary>
		protected string CreateHtmlSnippet(SRName kind, string name, string namespaceName, XmlSchemaAnnotated source) {
			StringBuilder snippet = new StringBuilder();
			snippet.Append(HtmlContentProvider.EncodeString(SR.GetString(kind), false));
			if (!string.IsNullOrEmpty(name))
				snippet.Append(" <b>").Append(HtmlContentProvider.EncodeString(name, false)).Append("</b>");
			if (!string.IsNullOrEmpty(namespaceName))
				snippet.Append("<br/>").Append(HtmlContentProvider.EncodeString(SR.GetString(SRName.IntelliPromptPopupContentNamespace), false)).Append(": ").Append(HtmlContentProvider.EncodeString(namespaceName, false));
			if ((source != null) && (schemaResolver != null)) {
				string documentation = schemaResolver.GetDocumentation(source);
				if (!string.IsNullOrEmpty(documentation))
					snippet.Append("<br/>").Append(HtmlContentProvider.EncodeString(documentation.Trim(), true));
			}
			return snippet.ToString();
		}

		/// <summary>Returns the description as a text block.</summary>
		public object GetContent() {
			return new HtmlContentProvider(this.GetHtmlSnippet()).GetContent();
		}
	}

	/// <summary>
	/// Describes a schema element.
	/// </summary>
	internal class ElementContentProvider : XmlContentProviderBase {

		private XmlSchemaElement schemaElement;

		/// <summary>Initializes the description of a schema element.</summary>
		public ElementContentProvider(IXmlSchemaResolver schemaResolver, XmlSchemaElement schemaElement) : base(schemaResolver) {
			this.schemaElement = schemaElement;
		}

		protected override string GetHtmlSnippet() {
			return this.CreateHtmlSnippet(SRName.IntelliPromptPopupContentElement, schemaElement.QualifiedName.Name, schemaElement.QualifiedName.Namespace, schemaElement);
		}
	}

	/// <summary>
	/// Describes a schema attribute.
	/// </summary>
	internal class AttributeContentProvider : XmlContentProviderBase {

		private XmlSchemaAttribute schemaAttribute;

		/// <summary>Initializes the description of a schema attribute.</summary>
		public AttributeContentProvider(IXmlSchemaResolver schemaResolver, XmlSchemaAttribute schemaAttribute) : base(schemaResolver) {
			this.schemaAttribute = schemaAttribute;
		}

		protected override string GetHtmlSnippet() {
			// A referenced attribute keeps its documentation on the declaration it refers to
			XmlSchemaAttribute source = (this.SchemaResolver != null ? this.SchemaResolver.ResolveSchemaAttribute(schemaAttribute) : null) ?? schemaAttribute;
			return this.CreateHtmlSnippet(SRName.IntelliPromptPopupContentAttribute, schemaAttribute.QualifiedName.Name, schemaAttribute.QualifiedName.Namespace, source);
		}
	}

	/// <summary>
	/// Describes an enumeration facet value.
	/// </summary>
	internal class FacetContentProvider : XmlContentProviderBase {

		private XmlSchemaEnumerationFacet facet;

		/// <summary>Initializes the description of an enumeration facet.</summary>
		public FacetContentProvider(IXmlSchemaResolver schemaResolver, XmlSchemaEnumerationFacet facet) : base(schemaResolver) {
			this.facet = facet;
		}

		protected override string GetHtmlSnippet() {
			return this.CreateHtmlSnippet(SRName.IntelliPromptPopupContentFacet, facet.Value, null, facet);
		}
	}

	/// <summary>
	/// Describes a comment.
	/// </summary>
	internal class CommentContentProvider : XmlContentProviderBase {

		/// <summary>Initializes the description of a comment.</summary>
		public CommentContentProvider(IXmlSchemaResolver schemaResolver) : base(schemaResolver) {}

		protected override string GetHtmlSnippet() {
			return this.CreateHtmlSnippet(SRName.IntelliPromptPopupContentComment, null, null, null);
		}
	}

	/// <summary>
	/// Describes a CDATA section.
	/// </summary>
	internal class CDataContentProvider : XmlContentProviderBase {

		/// <summary>Initializes the description of a CDATA section.</summary>
		public CDataContentProvider(IXmlSchemaResolver schemaResolver) : base(schemaResolver) {}

		protected override string GetHtmlSnippet() {
			return this.CreateHtmlSnippet(SRName.IntelliPromptPopupContentCDataSection, null, null, null);
		}
	}
}
