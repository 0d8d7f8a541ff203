namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// The line styles of underlines and strikethroughs.
	/// </summary>
	public enum HighlightingStyleLineStyle {
		Default,
		None,
		Solid,
		Dot,
		Dash,
		DashDot,
		Wave,
	}
}
