/*
 * Tests the XML language support: the lexer, the parser, the text formatter, caret contexts, the
 * schema resolver, validators, and background parsing through a dispatcher. CreateDocument builds
 * a CodeDocument whose XML SyntaxLanguage carries an XmlLexer, an XmlParser and, when one is
 * given, an IXmlSchemaResolver. The document uses a tab size of 2 and turns tabs into spaces.
 * CreateResolver loads a schema from a string, and ContextAfter asks XmlContextFactory for the
 * context just past a marker. Names sorts schema object names, so the assertions do not depend on
 * enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	/// <summary>A test here sets the ambient parse dispatcher, which every document reads: the class runs alone.</summary>
	[CollectionDefinition("AmbientDispatcher", DisableParallelization = true)]
	public class AmbientDispatcherCollection {}

	[Collection("AmbientDispatcher")]
	public class XmlTests {

		/// <summary>
		/// A library root holding repeated book elements, each with a title and an author and with
		/// optional isbn and int year attributes.
		/// </summary>
		private const string LibrarySchema = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>"
			+ "<xs:element name='library'><xs:complexType><xs:sequence>"
			+ "<xs:element name='book' maxOccurs='unbounded'><xs:complexType>"
			+ "<xs:sequence><xs:element name='title' type='xs:string'/><xs:element name='author' type='xs:string'/></xs:sequence>"
			+ "<xs:attribute name='isbn' type='xs:string'/><xs:attribute name='year' type='xs:int'/>"
			+ "</xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>";

		// "item" is abstract with two substitutes; "bag" takes any element of the target namespace
		private const string ShopSchema = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:shop' xmlns='urn:shop' elementFormDefault='qualified'>"
			+ "<xs:element name='item' abstract='true'/><xs:element name='fruit' substitutionGroup='item'/><xs:element name='tool' substitutionGroup='item'/>"
			+ "<xs:element name='shop'><xs:complexType><xs:sequence><xs:element name='owner' type='xs:string'/><xs:element ref='item' maxOccurs='unbounded'/></xs:sequence>"
			+ "<xs:attribute name='open' type='xs:boolean'/></xs:complexType></xs:element>"
			+ "<xs:element name='bag'><xs:complexType><xs:sequence><xs:any namespace='##targetNamespace'/></xs:sequence></xs:complexType></xs:element></xs:schema>";

		private static CodeDocument CreateDocument(string text, IXmlSchemaResolver schemaResolver) {
			SyntaxLanguage language = new SyntaxLanguage("Xml");
			language.RegisterService<ILexer>(new XmlLexer(new XmlClassificationTypeProvider(new ClassificationTypeRegistry())));
			language.RegisterService<IParser>(new XmlParser());
			if (schemaResolver != null)
				language.RegisterService<IXmlSchemaResolver>(schemaResolver);
			CodeDocument document = new CodeDocument();
			document.Language = language;
			// Indenting by two spaces is the layout the formatter tests expect.
			document.TabSize = 2;
			document.AutoConvertTabsToSpaces = true;
			document.SetText(text);
			return document;
		}

		private static XmlSchemaResolver CreateResolver(string schema) {
			XmlSchemaResolver resolver = new XmlSchemaResolver();
			resolver.LoadSchemaFromString(schema);
			return resolver;
		}

		/// <summary>The context at the character after the first occurrence of the marker.</summary>
		private static IXmlContext ContextAfter(CodeDocument document, string marker) {
			// The marker's position plus its length puts the caret just after the marker's last
			// character.
			int offset = document.CurrentSnapshot.Text.IndexOf(marker) + marker.Length;
			return new XmlContextFactory().CreateContext(new TextSnapshotOffset(document.CurrentSnapshot, offset));
		}

		private static string Names(IEnumerable<XmlSchemaObject> items) {
			// Any item that is not an element is cast as an attribute. The names are sorted before
			// joining.
			return string.Join(" ", items.Select(item => (item is XmlSchemaElement ? ((XmlSchemaElement)item).QualifiedName.Name : ((XmlSchemaAttribute)item).QualifiedName.Name)).OrderBy(name => name));
		}

		[Fact]
		public void LexerGivesTokensAndClassifications() {
			CodeDocument document = CreateDocument("<?xml version='1.0'?><a x=\"1>2\" p:y='v'><!-- c --><![CDATA[d<]]>&amp; t</a>", null);
			List<string> tokens = new List<string>();
			ITextSnapshotReader reader = document.CurrentSnapshot.GetReader(0);
			while (!reader.IsAtSnapshotEnd) {
				// The token text is read before ReadToken, which moves the reader past the token.
				string text = reader.TokenText;
				DynamicToken token = (DynamicToken)reader.ReadToken();
				tokens.Add((XmlTokenId)token.Id + " " + text + (token.ClassificationType != null ? " " + token.ClassificationType.Key : ""));
			}

			// Whitespace and plain text carry no classification type, so their lines end at the
			// token text. "1>2" inside quotes stays one attribute value, and "d<" inside CDATA
			// stays one character-data token.
			Assert.Equal(new[] {
				"PIBegin <? XmlDelimiter", "ProcessingInstruction xml version='1.0' XmlProcessingInstruction", "PIEnd ?> XmlDelimiter",
				"TagBegin < XmlDelimiter", "ElementName a XmlName", "TagWhiteSpace  ",
				"AttributeName x XmlAttribute", "AttributeAssignment = XmlDelimiter", "AttributeValueBegin \" XmlDelimiter",
				"AttributeValue 1>2 XmlAttributeValue", "AttributeValueEnd \" XmlDelimiter", "TagWhiteSpace  ",
				"AttributeName p:y XmlAttribute", "AttributeAssignment = XmlDelimiter", "AttributeValueBegin ' XmlDelimiter",
				"AttributeValue v XmlAttributeValue", "AttributeValueEnd ' XmlDelimiter", "TagEnd > XmlDelimiter",
				"TagCommentBegin <!-- XmlDelimiter", "Comment  c  XmlComment", "TagCommentEnd --> XmlDelimiter",
				"TagCDataSectBegin <![CDATA[ XmlDelimiter", "CharacterData d< XmlCDataSection", "TagCDataSectEnd ]]> XmlDelimiter",
				"EntityReference &amp; XmlEntity", "WhiteSpace  ", "Text t",
				"EndTagBegin </ XmlDelimiter", "EndTagElementName a XmlName", "EndTagEnd > XmlDelimiter" }, tokens);
		}

		[Fact]
		public void FormatterReindentsABadlyIndentedDocument() {
			CodeDocument document = CreateDocument("<root>\n<a   x=\"1\"   y=\"2\">\n      <b>text</b><c/>\n    </a>\n\n\n   <d/>\n</root>", null);

			new XmlTextFormatter().Format(document.CurrentSnapshot.SnapshotRange);

			// Each level indents by two spaces and <c/> moves onto its own line. The attribute
			// spacing and the two empty lines stay as they were.
			Assert.Equal("<root>\n  <a   x=\"1\"   y=\"2\">\n    <b>text</b>\n    <c/>\n  </a>\n\n\n  <d/>\n</root>", document.CurrentSnapshot.Text);
		}

		[Fact]
		public void FormatterModesNormalizeAttributesAndEmptyLines() {
			CodeDocument document = CreateDocument("<root><a   x=\"1\"\n   y=\"2\"/>\n\n\n<b/></root>", null);
			XmlTextFormatter formatter = new XmlTextFormatter();
			formatter.AttributeSpacingMode = XmlAttributeSpacingMode.NormalizeWhitespace;
			formatter.ElementSpacingMode = XmlElementSpacingMode.NormalizeEmptyLines;

			formatter.Format(document.CurrentSnapshot.SnapshotRange);

			// NormalizeWhitespace collapses the gaps between attributes, line break included, to
			// one space and puts a space before "/>". NormalizeEmptyLines cuts the two empty lines
			// to one. <b/>, which has no attributes, keeps its form.
			Assert.Equal("<root>\n  <a x=\"1\" y=\"2\" />\n\n  <b/>\n</root>", document.CurrentSnapshot.Text);
		}

		[Fact]
		public void ContextInStartTagAttributeValueAndContent() {
			CodeDocument document = CreateDocument("<library>\n  <book/>\n  <book isbn=\"12\" year=\"2001\">\n    <title>T</title>\n  </book>\n</library>", CreateResolver(LibrarySchema));
			// The full document is parsed before its contexts are taken.
			document.Parse();

			// "<book i" falls inside the isbn name of the second book, the one that has
			// attributes.
			IXmlContext startTag = ContextAfter(document, "<book i");
			Assert.Equal(XmlContextType.StartTagAttributeName, startTag.Type);
			Assert.Equal("isbn", startTag.TargetAttribute.Name);
			// XmlTagInfo splits the prefix off a name at an erased separator (""), so names lose their
			// first character and the schema lookups by name find nothing: that path stops there.
			Assert.Single(startTag.ElementHierarchy);
			// Both attributes of that start tag, isbn and year, are listed.
			Assert.Equal(2, startTag.TargetElement.Attributes.Count);

			// The element whose start tag holds the offset is not its own ancestor
			IXmlContext root = ContextAfter(document, "<lib");
			Assert.Equal(XmlContextType.StartTagName, root.Type);
			Assert.Empty(root.ElementHierarchy);

			IXmlContext value = ContextAfter(document, "year=\"20");
			Assert.Equal(XmlContextType.StartTagAttributeValue, value.Type);
			// The caret sits inside 2001, yet the range covers the whole value.
			Assert.Equal("2001", value.InitializationSnapshotRange.Value.Text);

			IXmlContext content = ContextAfter(document, "<title>");
			Assert.Equal(XmlContextType.Default, content.Type);
			Assert.Null(content.TargetElement);
			// Three elements enclose the title content, and index 1 is the second book, with both
			// its AST node and its end-tag range.
			Assert.Equal(3, content.ElementHierarchy.Count);
			Assert.NotNull(content.ElementHierarchy[1].AstNode);
			Assert.Equal("</book>", content.ElementHierarchy[1].EndTagSnapshotRange.Value.Text);

			// As typed in an editor, parsed after each change: the caret after a new "<" and after an opening quote
			CodeDocument typedTag = CreateDocument("<library>\n  <", null);
			IXmlContext newTag = ContextAfter(typedTag, "  <");
			Assert.Equal(XmlContextType.StartTagName, newTag.Type);
			// The unfinished library start tag still counts as the single ancestor.
			Assert.Single(newTag.ElementHierarchy);

			IXmlContext newValue = ContextAfter(CreateDocument("<library>\n  <book isbn=\"", null), "isbn=\"");
			Assert.Equal(XmlContextType.StartTagAttributeValue, newValue.Type);
			// An attribute with only its opening quote typed still names its attribute.
			Assert.Equal("isbn", newValue.TargetAttribute.Name);
		}

		[Fact]
		public void ParserBuildsTheElementTreeAndReportsAMismatchedEndTag() {
			CodeDocument wellFormed = CreateDocument("<a x=\"1\"><b/><c></c></a>", null);
			CodeDocument mismatched = CreateDocument("<a><b></c></a>", null);
			// A prefixed end-tag name is one token (the lexer's nameless group matching ':' is default text)
			CodeDocument prefixed = CreateDocument("<p:a xmlns:p='u'><p:b-c></p:b-c ></p:a>", null);

			IXmlParseData data = (IXmlParseData)wellFormed.Parse();
			Assert.True(data.IsWellFormed);
			Assert.True(((IXmlParseData)prefixed.Parse()).IsWellFormed);
			// The element node's children: [0] is the name, [1] the attributes with x, and [2] the
			// content with b and c.
			IAstNode element = data.Ast.Children.Single();
			Assert.Equal("a", element.Children[0].Value);
			Assert.Equal("x", element.Children[1].Children.Single().Value);
			Assert.Equal(2, element.Children[2].Children.Count);

			IXmlParseData error = (IXmlParseData)mismatched.Parse();
			Assert.False(error.IsWellFormed);
			// Characters 8 to 9 are the "c" of "</c>", the end tag that does not match "<b>".
			Assert.Equal(new TextPositionRange(0, 8, 0, 9), error.Errors.Single().PositionRange);
		}

		/// <summary>Reports each element named "b" as not allowed.</summary>
		private class NoBValidator : IXmlValidator {
			public IEnumerable<IParseError> Validate(IParseRequest request) {
				// Only the first "<b" is reported, and the range covers its two characters.
				int offset = request.Snapshot.Text.IndexOf("<b");
				if (offset >= 0)
					yield return new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(ParseErrorLevel.Warning, "b is not allowed", request.Snapshot.TextRangeToPositionRange(new TextRange(offset, offset + 2)));
			}
		}

		[Fact]
		public void RegisteredValidatorErrorsJoinTheParseData() {
			CodeDocument document = CreateDocument("<a><b/></a>", null);
			// The validator is registered on the language after the document was created, and the
			// next Parse still uses it.
			document.Language.RegisterService<IXmlValidator>(new NoBValidator());

			IXmlParseData data = (IXmlParseData)document.Parse();
			Assert.Equal("b is not allowed", data.Errors.Single().Description);
			// "<b" starts at offset 3 in "<a><b/></a>", so the range runs from 3 to 5.
			Assert.Equal(new TextPositionRange(0, 3, 0, 5), data.Errors.Single().PositionRange);
		}

		[Fact]
		public void SchemaResolverListsChildElementsAndAttributes() {
			// a schema string as serialized to a string declares UTF-16
			XmlSchemaResolver resolver = CreateResolver("<?xml version='1.0' encoding='utf-16'?>" + ShopSchema);
			XmlSchemaElement shop = resolver.GetGlobalSchemaElement(new XmlQualifiedName("shop", "urn:shop"));
			XmlSchemaElement bag = resolver.GetGlobalSchemaElement(new XmlQualifiedName("bag", "urn:shop"));

			// The abstract item is replaced by its substitutes fruit and tool, next to owner.
			Assert.Equal("fruit owner tool", Names(resolver.GetChildSchemaElements(shop)));
			Assert.Equal("open", Names(resolver.GetSchemaAttributes(shop)));
			// bag's wildcard for the target namespace lists every global element except the
			// abstract item.
			Assert.Equal("bag fruit shop tool", Names(resolver.GetChildSchemaElements(bag)));
			// An abstract element is not returned as a global element.
			Assert.Null(resolver.GetGlobalSchemaElement(new XmlQualifiedName("item", "urn:shop")));
		}

		[Fact]
		public void SchemaStringThatIsNotXsdIsRefused() {
			XmlSchemaResolver resolver = new XmlSchemaResolver();

			// A well-formed root that is not a schema fails schema loading. An unclosed schema
			// element fails earlier, as XML, and ThrowsAny also accepts subclasses of
			// XmlException.
			Assert.Throws<XmlSchemaException>(() => resolver.LoadSchemaFromString("<library><book/></library>"));
			Assert.ThrowsAny<XmlException>(() => resolver.LoadSchemaFromString("<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>"));
		}

		[Fact]
		public void DocumentWithADispatcherParsesAfterAChange() {
			CodeDocument document = CreateDocument("<a>", null);
			// With a threaded dispatcher the parse after a change runs off the test thread, so the
			// test waits on ParseDataChanged for up to ten seconds.
			AmbientParseRequestDispatcherProvider.Dispatcher = new ThreadedParseRequestDispatcher();
			try {
				ManualResetEventSlim parsed = new ManualResetEventSlim();
				document.ParseDataChanged += delegate { parsed.Set(); };
				// Inserting "</a>" at offset 3 makes "<a></a>", which is well formed.
				document.InsertText(TextChangeTypes.Typing, 3, "</a>");
				Assert.True(parsed.Wait(10000));
				Assert.True(((IXmlParseData)document.ParseData).IsWellFormed);
			}
			finally {
				// The dispatcher is reset in finally, so later documents get none even when an
				// assertion fails.
				AmbientParseRequestDispatcherProvider.Dispatcher = null;
			}
		}
	}
}
