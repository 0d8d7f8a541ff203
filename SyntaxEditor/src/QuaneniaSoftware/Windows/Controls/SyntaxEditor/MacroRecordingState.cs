namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The states of macro recording.
	/// </summary>
	public enum MacroRecordingState {
		Stopped,
		Recording,
		Paused,
	}
}
