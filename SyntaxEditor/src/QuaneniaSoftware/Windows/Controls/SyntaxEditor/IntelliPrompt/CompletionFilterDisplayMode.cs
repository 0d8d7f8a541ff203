namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// How a completion filter is shown in a completion list.
	/// </summary>
	public enum CompletionFilterDisplayMode {
		ToggleButton,
		Tab,
		AllTab,
	}
}
