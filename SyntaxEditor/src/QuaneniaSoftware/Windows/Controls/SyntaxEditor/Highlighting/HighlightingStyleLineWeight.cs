namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// The line weights of underlines and strikethroughs.
	/// </summary>
	public enum HighlightingStyleLineWeight {
		Default,
		Normal = Default,
		Thin,
		Thick,
	}
}
