using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>An edit action that runs a macro.</summary>
	public class RunMacroAction : EditActionBase {

		/// <summary>
		/// Gets a value indicating if the edit action should be removed when "Repeat Action" is called if not supported by an element.
		/// </summary>
		/// <returns><c>true</c> if the edit action should be removed when "Repeat Action" is called; otherwise, <c>false</c>.</returns>
		public override bool CanRecordInMacro {
			get {
				return false;
			}
		}

		/// <summary>
		///  Returns a value indicating if the action can execute in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <returns><c>true</c> if the action can execute; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			return ((view.SyntaxEditor.MacroRecording.State == MacroRecordingState.Stopped) && (view.SyntaxEditor.MacroRecording.LastMacroAction != null));
		}
		
		/// <summary>
		///  Executes the action in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			MacroAction macroAction = view.SyntaxEditor.MacroRecording.LastMacroAction;
			if (macroAction == null) return;
			view.SyntaxEditor.ActiveView.ExecuteEditAction(macroAction);
		}
	}
}
