using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Records the edit actions run on an editor's views into a macro.
	/// </summary>
	public interface IMacroRecording {

		/// <summary>Stops recording and drops what was recorded.</summary>
		void Cancel();

		/// <summary>Gets the last macro that was recorded.</summary>
		MacroAction LastMacroAction { get; }

		/// <summary>Pauses recording.</summary>
		void Pause();

		/// <summary>Starts recording a new macro.</summary>
		void Record();

		/// <summary>Resumes a paused recording.</summary>
		void Resume();

		/// <summary>Gets the recording state.</summary>
		MacroRecordingState State { get; }

		/// <summary>Stops recording and keeps the macro as <see cref="LastMacroAction"/>.</summary>
		void Stop();
	}
}
