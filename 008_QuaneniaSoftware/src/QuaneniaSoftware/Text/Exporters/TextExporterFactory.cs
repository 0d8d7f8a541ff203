using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// Creates the text exporters the editor's clipboard actions use, coloured through a highlighting style registry.
	/// </summary>
	public class TextExporterFactory {

		private IHighlightingStyleRegistry highlightingStyleRegistry;

		/// <summary>Initializes the factory for a registry (<see langword="null"/> for the ambient one).</summary>
		public TextExporterFactory(IHighlightingStyleRegistry highlightingStyleRegistry) {
			this.highlightingStyleRegistry = highlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>Returns an exporter of HTML in the clipboard's HTML format.</summary>
		public ITextExporter CreateHtmlClipboard() {
			HtmlClipboardExporter exporter = new HtmlClipboardExporter();
			exporter.SetHighlightingStyleRegistry(highlightingStyleRegistry);
			return exporter;
		}

		/// <summary>Returns an exporter of RTF.</summary>
		public ITextExporter CreateRtf() {
			SyntaxRtfExporter exporter = new SyntaxRtfExporter();
			exporter.SetHighlightingStyleRegistry(highlightingStyleRegistry);
			return exporter;
		}
	}
}
