using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using Xunit;
using Xunit.Abstractions;

namespace QuaneniaSoftware.Tests {

	public class XmlTests {

		private readonly ITestOutputHelper output;
		public XmlTests(ITestOutputHelper output) { this.output = output; }

		private static CodeDocument CreateDocument(string text, IXmlSchemaResolver schemaResolver) {
			SyntaxLanguage language = new SyntaxLanguage("Xml");
			language.RegisterService<ILexer>(new XmlLexer(new XmlClassificationTypeProvider(new ClassificationTypeRegistry())));
			language.RegisterService<IParser>(new XmlParser());
			if (schemaResolver != null)
				language.RegisterService<IXmlSchemaResolver>(schemaResolver);
			CodeDocument document = new CodeDocument();
			document.Language = language;
			document.TabSize = 2;
			document.AutoConvertTabsToSpaces = true;
			document.SetText(text);
			return document;
		}

		private static string Describe(ITextSnapshot snapshot) {
			List<string> parts = new List<string>();
			ITextSnapshotReader reader = snapshot.GetReader(0);
			while (!reader.IsAtSnapshotEnd) {
				IToken token = reader.ReadToken();
				DynamicToken dynamicToken = (DynamicToken)token;
				parts.Add((XmlTokenId)token.Id + ":" + snapshot.GetSubstring(token.TextRange) + ":" + (dynamicToken.ClassificationType != null ? ((ClassificationType)dynamicToken.ClassificationType).Key : "-") + ":" + token.LexicalStateId);
			}
			return string.Join("\n", parts);
		}

		private const string Schema = "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">"
			+ "<xs:element name=\"library\"><xs:complexType><xs:sequence>"
			+ "<xs:element name=\"book\" maxOccurs=\"unbounded\"><xs:complexType>"
			+ "<xs:sequence><xs:element name=\"title\" type=\"xs:string\"/><xs:element name=\"author\" type=\"xs:string\"/></xs:sequence>"
			+ "<xs:attribute name=\"isbn\" type=\"xs:string\"/><xs:attribute name=\"year\" type=\"xs:int\"/>"
			+ "</xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>";

		private string Dump(IXmlContext c) {
			if (c == null) return "null";
			return c.Type + " range=" + (c.InitializationSnapshotRange.HasValue ? c.InitializationSnapshotRange.Value.TextRange.ToString() : "-")
				+ " hier=[" + string.Join(",", (c.ElementHierarchy ?? new List<IXmlElementContext>()).Select(e => e.Name + (e.SchemaElement != null ? "*" : "") + (e.AstNode != null ? "A" : "") + (e.EndTagSnapshotRange.HasValue ? "E" : ""))) + "]"
				+ " target=" + (c.TargetElement != null ? c.TargetElement.Name + (c.TargetElement.SchemaElement != null ? "*" : "") + "{" + string.Join(",", c.TargetElement.Attributes.Keys) + "}" : "-")
				+ " attr=" + (c.TargetAttribute != null ? c.TargetAttribute.Name + (c.TargetAttribute.SchemaAttribute != null ? "*" : "") : "-");
		}

		[Fact]
		public void ExploreContext() {
			XmlSchemaResolver resolver = new XmlSchemaResolver();
			resolver.LoadSchemaFromString(Schema);
			string text = "<library>\n  <book isbn=\"123\" year=\"2001\">\n    <title>T</title>\n    \n  </book>\n</library>";
			foreach (bool parse in new[] { false, true }) {
				CodeDocument document = CreateDocument(text, resolver);
				if (parse) document.Parse();
				foreach (string marker in new[] { "<library", "library>", "<book ", "book isbn", " isbn", "isbn=", "=\"123", "\"123", "12", "123\"", "\" year", "<title>", "T<", "    \n", "</book", "</library>" }) {
					int at = text.IndexOf(marker) + 1;
					output.WriteLine(parse + " " + marker.Replace("\n", "\\n") + " @" + at + ": " + Dump(new XmlContextFactory().CreateContext(new TextSnapshotOffset(document.CurrentSnapshot, at))));
				}
			}
		}

		[Fact]
		public void ExploreFormat() {
			foreach (XmlAttributeSpacingMode mode in new[] { XmlAttributeSpacingMode.Preserve, XmlAttributeSpacingMode.NormalizeWhitespace, XmlAttributeSpacingMode.SeparateLines }) {
				foreach (string text in new[] { "<root><a   x=\"1\"   y=\"2\"><b>text</b><!-- c --></a><c/></root>", "<root>\n\n\n      <a>\n <b>t</b>\n\n\n</a></root>" }) {
					CodeDocument doc2 = CreateDocument(text, null);
					new XmlTextFormatter() { AttributeSpacingMode = mode }.Format(doc2.CurrentSnapshot.SnapshotRange);
					output.WriteLine(mode + ":\n" + doc2.CurrentSnapshot.Text.Replace(" ", ".") + "\n----");
				}
			}
			foreach (XmlElementSpacingMode mode in new[] { XmlElementSpacingMode.NormalizeEmptyLines, XmlElementSpacingMode.RemoveEmptyLines }) {
				CodeDocument doc2 = CreateDocument("<root>\n\n\n      <a>\n <b>t</b>\n\n\n</a></root>", null);
				new XmlTextFormatter() { ElementSpacingMode = mode }.Format(doc2.CurrentSnapshot.SnapshotRange);
				output.WriteLine(mode + ":\n" + doc2.CurrentSnapshot.Text.Replace(" ", ".") + "\n----");
			}
		}

		[Fact]
		public void Explore() {
			CodeDocument document = CreateDocument("<?xml version=\"1.0\"?>\n<!DOCTYPE a>\n<a x=\"1>\" p:y='2'><!-- c -->  <![CDATA[d<]]>&amp; t</a>", null);
			output.WriteLine(Describe(document.CurrentSnapshot));
			document.Parse();
			IXmlParseData data = (IXmlParseData)document.ParseData;
			output.WriteLine(data.Ast.ToTreeString(0));
			foreach (IParseError e in data.Errors) output.WriteLine(e.ToString());
			CodeDocument doc2 = CreateDocument("<root>\n<a   x=\"1\"   y=\"2\">\n<b>text</b>\n    </a>\n   <c/>\n</root>", null);
			new XmlTextFormatter().Format(doc2.CurrentSnapshot.SnapshotRange);
			output.WriteLine(doc2.CurrentSnapshot.Text.Replace(" ", "."));
		}
	}
}
