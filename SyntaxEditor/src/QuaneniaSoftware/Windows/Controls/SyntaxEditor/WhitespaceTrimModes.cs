namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// When the editor trims whitespace from text.
	/// </summary>
	[System.Flags]
	public enum WhitespaceTrimModes {
		None = 0x0,
		TrailingOnPaste = 0x1,
		TrailingOnSave = 0x2,
	}
}
