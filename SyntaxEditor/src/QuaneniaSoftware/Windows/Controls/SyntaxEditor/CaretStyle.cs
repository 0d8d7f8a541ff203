namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The shapes of the caret.
	/// </summary>
	public enum CaretStyle {
		Line,
		Block,
		Underline,
	}
}
