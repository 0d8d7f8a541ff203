using System;
using System.ComponentModel.Design;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Comments the area near the caret location.
	/// </summary>
	public class CommentLinesAction : EditActionBase {
	
		/// <summary>
		/// Gets a value indicating whether the current state of the object allows the <see cref="EditActionBase"/> to be performed.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>
		/// 	<see langword="true"/> if the <see cref="EditActionBase"/> may be performed on the object; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			ICodeDocument document = view.SyntaxEditor.Document;
			if ((document != null) && (document.Language != null)) {
				return (document.Language.GetService<ILineCommenter>() != null);
			}

			return false;
		}

		/// <summary>
		/// Executes the action on the specified object.
		/// </summary>
		/// <param name="view">The view.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Get the document
			ICodeDocument document = view.SyntaxEditor.Document;
			if (document == null) return;
			if (document.Language == null) return;

			// Get the line commenter
			ILineCommenter lineCommenter = document.Language.GetService<ILineCommenter>();
			if (lineCommenter == null) return;

			try {
				view.SyntaxEditor.BeginUpdate();

				IEditorViewSelectionState originalSelectionState = view.Selection.CaptureState();
				lineCommenter.Comment(new TextSnapshotRange(view.CurrentSnapshot, view.Selection.TextRange), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				originalSelectionState.Restore();
			}
			finally {
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
