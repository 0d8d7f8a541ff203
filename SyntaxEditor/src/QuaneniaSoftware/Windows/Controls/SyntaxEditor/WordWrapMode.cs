namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// How long lines wrap.
	/// </summary>
	public enum WordWrapMode {
		None,
		Word,
		Character,
	}
}
