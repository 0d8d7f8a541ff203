namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// How a selection covers text.
	/// </summary>
	public enum SelectionModes {
		ContinuousStream,
		Block,
	}
}
