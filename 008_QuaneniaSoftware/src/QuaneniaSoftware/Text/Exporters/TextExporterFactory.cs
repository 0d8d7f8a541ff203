using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// Creates the text exporters the editor's clipboard actions use, coloured through a highlighting style registry.
	/// </summary>
	public class TextExporterFactory {

		private IHighlightingStyleRegistry highlightingStyleRegistry;

		/// <summary>
		/// Creates the HTML clipboard exporter; set by the exporters' part of the assembly, and left unset while
		/// the exporters are not in the build (the copy then carries plain text only).
		/// </summary>
		internal static Func<IHighlightingStyleRegistry, ITextExporter> HtmlClipboardExporterCreator;

		/// <summary>Creates the RTF exporter; see <see cref="HtmlClipboardExporterCreator"/>.</summary>
		internal static Func<IHighlightingStyleRegistry, ITextExporter> RtfExporterCreator;

		/// <summary>Initializes the factory for a registry (<see langword="null"/> for the ambient one).</summary>
		public TextExporterFactory(IHighlightingStyleRegistry highlightingStyleRegistry) {
			this.highlightingStyleRegistry = highlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>Returns an exporter of HTML in the clipboard's HTML format, or <see langword="null"/> when none is available.</summary>
		public ITextExporter CreateHtmlClipboard() {
			Func<IHighlightingStyleRegistry, ITextExporter> creator = HtmlClipboardExporterCreator;
			return (creator != null ? creator(highlightingStyleRegistry) : null);
		}

		/// <summary>Returns an exporter of RTF, or <see langword="null"/> when none is available.</summary>
		public ITextExporter CreateRtf() {
			Func<IHighlightingStyleRegistry, ITextExporter> creator = RtfExporterCreator;
			return (creator != null ? creator(highlightingStyleRegistry) : null);
		}
	}
}
