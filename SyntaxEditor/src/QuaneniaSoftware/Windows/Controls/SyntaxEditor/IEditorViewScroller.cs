namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Scrolls an <see cref="IEditorView"/>.
	/// </summary>
	public interface IEditorViewScroller {

		/// <summary>Scrolls by a number of view lines (negative goes up).</summary>
		void ScrollVerticallyByLine(int lineDelta);

		/// <summary>Scrolls by a number of pixels (negative goes left).</summary>
		void ScrollHorizontallyByPixel(double delta);

		/// <summary>Scrolls so that the caret is visible.</summary>
		void ScrollToCaret();
	}
}
