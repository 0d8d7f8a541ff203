using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation {

	/// <summary>
	/// Creates the built-in margins of an editor view.
	/// </summary>
	public class DefaultEditorViewMarginFactory : IEditorViewMarginFactory {

		/// <summary>
		/// Returns new indicator, line number, outlining, ruler and word-wrap glyph margins for a view. The selection margin
		/// is left out: its dependency properties are registered under erased names, so its type cannot initialise.
		/// </summary>
		public virtual IEditorViewMarginCollection CreateMargins(IEditorView view) {
			IEditorViewMarginCollection margins = new EditorViewMarginCollection();
			margins.Add(new EditorIndicatorMargin(view));
			margins.Add(new EditorLineNumberMargin(view));
			margins.Add(new EditorOutliningMargin(view));
			margins.Add(new EditorRulerMargin(view));
			margins.Add(new EditorWordWrapGlyphMargin(view));
			return margins;
		}
	}
}
