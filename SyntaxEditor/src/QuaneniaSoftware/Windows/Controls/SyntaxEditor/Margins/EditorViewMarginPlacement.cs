namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// Where an editor view margin sits around the text area.
	/// </summary>
	public enum EditorViewMarginPlacement {
		ScrollableLeft,
		ScrollableRight,
		ScrollableTop,
		ScrollableBottom,
	}
}
