namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// What happened to a view line at the last layout.
	/// </summary>
	public enum TextViewLineChange {
		None,
		NewOrReformatted,
		Translated,
	}
}
