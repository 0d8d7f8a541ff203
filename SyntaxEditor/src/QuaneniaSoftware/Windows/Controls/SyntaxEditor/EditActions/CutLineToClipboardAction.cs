using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>An edit action that copies the selected text onto the clipboard and cuts the entire line containing the focus offset.</summary>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "CutLine")]
	public class CutLineToClipboardAction : EditActionBase {
		/// <summary>
		/// Returns a value indicating if the action can execute in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <returns><c>true</c> if the action can execute; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			return (!view.SyntaxEditor.Document.IsReadOnly);
		}

		/// <summary>
		/// Executes the action in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Handle the copy functionality except delete the selected text lines in the action
			CopyToClipboardAction.CopySelection(view, false, true, true);
		}
	}
}
