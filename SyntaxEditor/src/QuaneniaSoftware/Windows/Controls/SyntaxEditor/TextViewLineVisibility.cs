namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// How much of a view line is visible.
	/// </summary>
	public enum TextViewLineVisibility {
		Hidden,
		PartiallyVisible,
		FullyVisible,
	}
}
