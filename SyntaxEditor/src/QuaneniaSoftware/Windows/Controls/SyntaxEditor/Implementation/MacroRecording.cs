/*
 * Runs a small state machine of stopped, recording and paused. Record starts a fresh macro, and
 * Pause and Resume switch only between recording and paused. RecordAction adds actions only while
 * recording. Stop keeps a non-empty macro as the last macro, while Cancel drops it and leaves the
 * earlier last macro in place.
 */
using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Records the edit actions run on an editor's views into a <see cref="MacroAction"/>.
	/// </summary>
	internal class MacroRecording : IMacroRecording {

		private MacroAction currentMacro;
		private MacroAction lastMacro;
		private MacroRecordingState state = MacroRecordingState.Stopped;

		public void Cancel() {
			currentMacro = null;
			state = MacroRecordingState.Stopped;
		}

		public MacroAction LastMacroAction {
			get { return lastMacro; }
		}

		public void Pause() {
			if (state == MacroRecordingState.Recording)
				state = MacroRecordingState.Paused;
		}

		/// <summary>
		/// Calling Record while already recording throws away the macro under way without keeping
		/// it.
		/// </summary>
		public void Record() {
			currentMacro = new MacroAction();
			state = MacroRecordingState.Recording;
		}

		public void Resume() {
			if (state == MacroRecordingState.Paused)
				state = MacroRecordingState.Recording;
		}

		public MacroRecordingState State {
			get { return state; }
		}

		public void Stop() {
			if (state == MacroRecordingState.Stopped)
				return;
			// An empty recording leaves the earlier last macro as it was.
			if ((currentMacro != null) && (currentMacro.Count > 0))
				lastMacro = currentMacro;
			currentMacro = null;
			state = MacroRecordingState.Stopped;
		}

		/// <summary>Adds an action that ran to the macro being recorded.</summary>
		internal void RecordAction(IEditAction action) {
			// Actions that report they cannot be recorded are skipped, even while recording.
			if ((state == MacroRecordingState.Recording) && (currentMacro != null) && action.CanRecordInMacro)
				currentMacro.Add(action);
		}
	}
}
