using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// Represents the state of the selection associated with an <see cref="IEditorView"/>.
	/// </summary>
	internal class EditorViewSelectionState : IEditorViewSelectionState
	{
		private int anchorColumnState;
		private int anchorRowState;
		private SelectionModes selectionModeState;
		private ITextSnapshot snapshot;
		private int startColumnState;
		private int startRowState;
		private TextRange textRange;
		private IEditorView view;

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which this applies.</param>
		/// <param name="textRange">A <see cref="TextRange"/> that indicates the range of the original selection.</param>
		/// <param name="startRow">The original starting row of the selection, relative to the offset of <paramref name="textRange"/>.</param>
		/// <param name="startColumn">The original starting column of the selection, relative to the offset of <paramref name="textRange"/>.</param>
		/// <param name="anchorRow">The original anchoring row of the selection, relative to the offset of <paramref name="textRange"/>.</param>
		/// <param name="anchorColumn">The original anchoring column of the selection, relative to the offset of <paramref name="textRange"/>.</param>
		/// <param name="selectionMode">A <see cref="SelectionModes"/> instance that indicates the type of selection.</param>
		internal EditorViewSelectionState(IEditorView view, TextRange textRange, int startRow, int startColumn, int anchorRow, int anchorColumn, SelectionModes selectionMode) {
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;

			this.textRange = textRange;
			this.startRowState = startRow;
			this.startColumnState = startColumn;
			this.anchorRowState = anchorRow;
			this.anchorColumnState = anchorColumn;
			this.selectionModeState = selectionMode;
			this.snapshot = view.CurrentSnapshot;
		}

		/// <summary>
		/// Restores the selection state.
		/// </summary>
		public void Restore() {
			ITextSnapshot currentSnapshot = view.CurrentSnapshot;
			TextSnapshotRange range = new TextSnapshotRange(snapshot, textRange).TranslateTo(currentSnapshot, TextRangeTrackingModes.ExpandBothEdges);

			view.Selection.SelectRange(
				new TextPosition(range.StartPosition.Line + startRowState, range.StartPosition.Character + startColumnState),
				new TextPosition(range.EndPosition.Line + anchorRowState, range.EndPosition.Character + anchorColumnState),
				selectionModeState);
		}
	}
}
