using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// The XML syntax language: the XML lexer, parser, text formatter, context factory, example text and completion provider.
	/// </summary>
	/// <remarks>
	/// A schema resolver registered with <see cref="XmlSyntaxLanguageExtensions.RegisterXmlSchemaResolver"/> gives the completion list its schema elements.
	/// </remarks>
	public class XmlSyntaxLanguage : SyntaxLanguage {

		/// <summary>Initializes the language and registers its services.</summary>
		public XmlSyntaxLanguage() : base("XML") {
			this.RegisterService<ILexer>(new XmlLexer(new XmlClassificationTypeProvider()));
			this.RegisterService<IParser>(new XmlParser());
			this.RegisterService<ITextFormatter>(new XmlTextFormatter());
			this.RegisterService<XmlContextFactory>(new XmlContextFactory());
			this.RegisterService<IExampleTextProvider>(new XmlExampleTextProvider());
			this.RegisterService<ICodeDocumentTaggerProvider>(new TokenTaggerProvider());
			this.RegisterService<ICompletionProvider>(new XmlCompletionProvider());
		}
	}
}
