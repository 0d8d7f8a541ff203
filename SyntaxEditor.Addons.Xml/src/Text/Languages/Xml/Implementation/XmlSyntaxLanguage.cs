using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// The XML syntax language: the XML lexer, parser, text formatter, context factory, example text and completion provider.
	/// </summary>
	/// <remarks>
	/// A schema resolver registered with <see cref="XmlSyntaxLanguageExtensions.RegisterXmlSchemaResolver"/> gives the completion list its schema elements;
	/// an end tag auto-completer registered with <see cref="XmlSyntaxLanguageExtensions.RegisterXmlEndTagAutoCompleter"/> is asked when <c>&gt;</c> is typed.
	/// </remarks>
	public class XmlSyntaxLanguage : SyntaxLanguage, IEditorDocumentTextChangeEventSink {

		/// <summary>Initializes the language and registers its services.</summary>
		public XmlSyntaxLanguage() : base("XML") {
			this.RegisterService<ILexer>(new XmlLexer(new XmlClassificationTypeProvider()));
			this.RegisterService<IParser>(new XmlParser());
			this.RegisterService<ITextFormatter>(new XmlTextFormatter());
			this.RegisterService<XmlContextFactory>(new XmlContextFactory());
			this.RegisterService<IExampleTextProvider>(new XmlExampleTextProvider());
			this.RegisterService<ICodeDocumentTaggerProvider>(new TokenTaggerProvider());
			this.RegisterService<ICompletionProvider>(new XmlCompletionProvider());
			this.RegisterService<IEditorDocumentTextChangeEventSink>(this);
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			IXmlEndTagAutoCompleter autoCompleter = this.GetXmlEndTagAutoCompleter();
			if ((autoCompleter != null) && (e.Type == TextChangeTypes.Typing) && (e.TextChange.Operations.Count == 1) && (e.TextChange.Operations[0].InsertedText == ">"))
				autoCompleter.AutoComplete(editor.ActiveView);
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {}
	}
}
