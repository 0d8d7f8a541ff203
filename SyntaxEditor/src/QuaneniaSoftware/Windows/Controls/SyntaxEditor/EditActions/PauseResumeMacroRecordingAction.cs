using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Represents an edit action that pauses or resumes macro recording for an <see cref="IEditorView"/>.
	/// </summary>
	public class PauseResumeMacroRecordingAction : EditActionBase {

		/// <summary>
		/// Returns a value indicating whether the action can be executed using the specified <see cref="IEditorView"/>.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to execute against.</param>
		/// <returns>
		/// <c>true</c> if the action can be executed using the specified <see cref="IEditorView"/>; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new System.ArgumentNullException("view");

			// Can execute when recording or paused
			switch (view.SyntaxEditor.MacroRecording.State) {
				case MacroRecordingState.Recording:
				case MacroRecordingState.Paused:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Gets a value indicating whether the action should be recorded as a macro operation.
		/// </summary>
		/// <value>
		/// <c>true</c> if the action can record; otherwise, <c>false</c>.
		/// The default is <c>false</c>.
		/// </value>
		public override bool CanRecordInMacro { get { return false; } }

		/// <summary>
		/// Performs the specified action on the <see cref="IEditorView"/>.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to act upon.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new System.ArgumentNullException("view");

			switch (view.SyntaxEditor.MacroRecording.State) {
				case MacroRecordingState.Recording:
					view.SyntaxEditor.MacroRecording.Pause();
					break;
				case MacroRecordingState.Paused:
					view.SyntaxEditor.MacroRecording.Resume();
					break;
			}
		}
	}
}
