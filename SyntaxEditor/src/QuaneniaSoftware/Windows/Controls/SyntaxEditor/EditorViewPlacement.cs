namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Where a view sits among the editor's split views.
	/// </summary>
	public enum EditorViewPlacement {
		Default,
		Upper,
		Left,
		UpperLeft,
	}
}
