namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// How the typed text of a completion session is matched against its items.
	/// </summary>
	[System.Flags]
	public enum CompletionMatchOptions {
		None = 0x0,
		TargetsDisplayText = 0x1,
		UseAcronyms = 0x2,
		UseShorthand = 0x4,
	}
}
