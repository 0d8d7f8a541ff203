using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// Creates the text exporters (the editor's copy actions use <see cref="CreateHtmlClipboard"/> and <see cref="CreateRtf"/>), coloured through a highlighting style registry.
	/// </summary>
	public class TextExporterFactory {

		private IHighlightingStyleRegistry highlightingStyleRegistry;

		/// <summary>Initializes the factory for a registry (<see langword="null"/> for the ambient one).</summary>
		public TextExporterFactory(IHighlightingStyleRegistry highlightingStyleRegistry) {
			this.highlightingStyleRegistry = highlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;
		}

		private ITextExporter WithRegistry(TextExporterBase exporter) {
			exporter.SetHighlightingStyleRegistry(highlightingStyleRegistry);
			return exporter;
		}

		/// <summary>Returns an exporter of HTML in the clipboard's HTML format.</summary>
		public ITextExporter CreateHtmlClipboard() {
			return this.WithRegistry(new HtmlClipboardExporter());
		}

		/// <summary>Returns an exporter of HTML (the "Html" format) that writes a whole HTML document around the code.</summary>
		public ITextExporter CreateClipboardHtml() {
			return this.WithRegistry(new ClipboardHtmlExporter());
		}

		/// <summary>Returns an exporter of HTML (the "XHtml" format) that writes the code without the surrounding document markup.</summary>
		public ITextExporter CreateDocumentHtml() {
			return this.WithRegistry(new DocumentHtmlExporter());
		}

		/// <summary>Returns the plain text exporter: an HTML document whose header block holds the styles as classes.</summary>
		public ITextExporter CreatePlainText() {
			return this.WithRegistry(new PlainTextExporter());
		}

		/// <summary>Returns an exporter of RTF.</summary>
		public ITextExporter CreateRtf() {
			return this.WithRegistry(new SyntaxRtfExporter());
		}
	}
}
