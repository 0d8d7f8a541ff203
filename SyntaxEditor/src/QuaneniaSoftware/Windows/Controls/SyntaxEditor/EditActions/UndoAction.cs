using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>An edit action that undoes an action.</summary>
	public class UndoAction : EditActionBase {

		/// <summary>
		///  Returns a value indicating if the action can execute in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <returns><c>true</c> if the action can execute; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			return (view.SyntaxEditor.Document.UndoHistory.CanUndo && !view.SyntaxEditor.Document.IsReadOnly);
		}

		/// <summary>
		///  Executes the action in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			if (view.SyntaxEditor.Document.IsReadOnly) return;
			view.SyntaxEditor.Document.UndoHistory.Undo();
		}
	}
}
