using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

internal class ElementContext : IXmlElementContext
{
	private Dictionary<XmlQualifiedName, IXmlAttributeContext> m_dcAttributes;
	public IAstNode AstNode
	{
		get;
		private set;
	}
	public IDictionary<XmlQualifiedName, IXmlAttributeContext> Attributes
	{
		get
		{
			if (this.m_dcAttributes == null)
			{
				this.m_dcAttributes = new Dictionary<XmlQualifiedName, IXmlAttributeContext>();
			}
			return this.m_dcAttributes;
		}
	}
	public TextSnapshotRange? EndTagSnapshotRange
	{
		get;
		private set;
	}
	public string Name
	{
		get
		{
			XmlQualifiedName qualifiedName = this.QualifiedName;
			if (qualifiedName == null)
			{
				return null;
			}
			return qualifiedName.Name;
		}
	}
	public string Namespace
	{
		get
		{
			XmlQualifiedName qualifiedName = this.QualifiedName;
			if (qualifiedName == null)
			{
				return null;
			}
			return qualifiedName.Namespace;
		}
	}
	public string NamespacePrefix
	{
		get;
		private set;
	}
	public XmlQualifiedName QualifiedName
	{
		get;
		private set;
	}
	public XmlSchemaElement SchemaElement
	{
		get;
		internal set;
	}
	public TextSnapshotRange StartTagNameSnapshotRange
	{
		get;
		private set;
	}
	public ElementContext(XmlTagInfo namespacesAndAttributes, Dictionary<string, string> namespaceDeclarations)
	{
		string namespaceUri;
		if (namespacesAndAttributes == null)
		{
			throw new ArgumentNullException("namespacesAndAttributes");
		}
		if (namespaceDeclarations == null)
		{
			throw new ArgumentNullException("namespaceDeclarations");
		}
		this.AstNode = namespacesAndAttributes.AstNode;
		this.EndTagSnapshotRange = namespacesAndAttributes.OptionalRange;
		this.NamespacePrefix = namespacesAndAttributes.GetPrefix;
		if (namespacesAndAttributes.Namespaces != null)
		{
			foreach (KeyValuePair<string, string> declaration in namespacesAndAttributes.Namespaces)
			{
				namespaceDeclarations[declaration.Key] = declaration.Value;
			}
		}
		string namespacePrefix = namespacesAndAttributes.GetPrefix;
		string prefix = (namespacePrefix != null ? namespacePrefix : string.Empty);
		namespaceDeclarations.TryGetValue(prefix, out namespaceUri);
		this.QualifiedName = new XmlQualifiedName(namespacesAndAttributes.GetLocalName, namespaceUri);
		this.StartTagNameSnapshotRange = namespacesAndAttributes.TextRange;
		if (namespacesAndAttributes.Children != null && namespacesAndAttributes.Children.Count > 0)
		{
			foreach (PrefixedName current in namespacesAndAttributes.Children)
			{
				AttributeContext attributeContext = new AttributeContext(current, this, namespaceDeclarations);
				this.Attributes[attributeContext.QualifiedName] = attributeContext;
			}
		}
	}
	public override string ToString()
	{
		return string.Concat("[Element:", this.Name, "]");
	}
}
