namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// How well a completion selection matches the typed text.
	/// </summary>
	public enum CompletionSelectionState {
		Partial,
		Full,
	}
}
