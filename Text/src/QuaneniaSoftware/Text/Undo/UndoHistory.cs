/*
 * Keeps undo and redo stacks whose entries are lists of applied changes, plus marks on text
 * inserted since loading, split into saved and unsaved at the last save. Record handles each
 * applied change: it adds marks, then appends to replayEntry when Undo, Redo or an open unit has
 * set it, and otherwise pushes or merges onto the undo stack and clears redo. Undo and Redo pop an
 * entry, apply its inverse, and push the changes recorded meanwhile onto the other stack.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Undo {

	/// <summary>
	/// The default <see cref="IUndoHistory"/>. Each entry holds one or more applied changes (typing merges); undoing
	/// applies their inverse, and which lines changed before and after the save point is tracked for change marks.
	/// </summary>
	public class UndoHistory : IUndoHistory {

		private TextDocument document;
		private List<List<ITextChange>> undoStack = new List<List<ITextChange>>();
		private List<List<ITextChange>> redoStack = new List<List<ITextChange>>();
		private List<ITextChange> replayEntry;
		private bool isUndoing;
		private bool isRedoing;
		/// <summary>
		/// Undo count at the last save, so undoing past it and redoing back reaches it again; -1
		/// never equals a count. Example: save with 2 entries, undo to 1, redo to 2, and
		/// IsAtSavePoint holds again.
		/// </summary>
		private int savePointIndex;
		private List<ITextVersionRange> savedRanges = new List<ITextVersionRange>();
		private List<ITextVersionRange> unsavedRanges = new List<ITextVersionRange>();

		/// <summary>Initializes the history of a document.</summary>
		public UndoHistory(TextDocument document) {
			if (document == null)
				throw new ArgumentNullException("document");
			this.document = document;
		}

		public bool CanUndo {
			get { return undoStack.Count > 0; }
		}

		public bool CanRedo {
			get { return redoStack.Count > 0; }
		}

		public int UndoCount {
			get { return undoStack.Count; }
		}

		public bool IsUndoingOrRedoing {
			get { return isUndoing || isRedoing; }
		}

		public bool IsAtSavePoint {
			get { return savePointIndex == undoStack.Count; }
		}

		public event EventHandler Changed;

		/// <summary>Adds an applied change to the history.</summary>
		internal void Record(ITextChange change) {
			ITextSnapshot snapshot = change.NewSnapshot;
			IList<ITextChangeOperation> operations = change.Operations;
			for (int index = 0; index < operations.Count; index++) {
				// Move the inserted range through the operations that ran after it
				int start = operations[index].StartOffset;
				int end = start + operations[index].InsertionLength;
				for (int later = index + 1; later < operations.Count; later++) {
					ITextChangeOperation operation = operations[later];
					int opEnd = operation.StartOffset + operation.DeletionLength;
					int delta = operation.InsertionLength - operation.DeletionLength;
					// Example: an insertion of 3 at 10 gives [10,13]; a later deletion of 2 at 4
					// has opEnd 6 and delta -2, so both edges shift to [8,11]. An edge inside a
					// later replaced span is pulled to that span's start, or for the end to the
					// end of its insertion.
					start = (start >= opEnd ? start + delta : (start > operation.StartOffset ? operation.StartOffset : start));
					end = (end >= opEnd ? end + delta : (end > operation.StartOffset ? operation.StartOffset + operation.InsertionLength : end));
				}
				start = Math.Max(0, Math.Min(start, snapshot.Length));
				end = Math.Max(start, Math.Min(end, snapshot.Length));
				// This runs before the replayEntry check, so undo and redo changes are marked too;
				// ExpandBothEdges lets a mark grow when text is inserted at either edge.
				unsavedRanges.Add(new TextSnapshotRange(snapshot, start, end).ToVersionRange(TextRangeTrackingModes.ExpandBothEdges));
			}

			if (replayEntry != null) {
				replayEntry.Add(change);
				// Returning here leaves the stacks and the Changed event to whoever set
				// replayEntry, so recording an undo's inverse does not clear the redo stack.
				return;
			}

			List<ITextChange> last = (undoStack.Count > 0 ? undoStack[undoStack.Count - 1] : null);
			// Never merges into the entry at the save point, so the first change after a save
			// starts a new entry and one undo returns to the saved text.
			if (last != null && savePointIndex != undoStack.Count && CanMerge(last[last.Count - 1], change))
				last.Add(change);
			else {
				undoStack.Add(new List<ITextChange> { change });
				// A save point above the old top lay in redo states, which clearing the redo stack
				// discards. Example: saved at 3, undone to 2, a new entry makes the count 3 again
				// but for different text.
				if (savePointIndex > undoStack.Count - 1)
					savePointIndex = -1;
			}
			redoStack.Clear();
			this.OnChanged();
		}

		private static bool CanMerge(ITextChange previous, ITextChange change) {
			if (previous.Type != change.Type || !change.Type.CanMerge || !change.Options.CanMergeIntoPreviousChange)
				return false;
			if (previous.Operations.Count != 1 || change.Operations.Count != 1)
				return false;
			ITextChangeOperation before = previous.Operations[0];
			ITextChangeOperation after = change.Operations[0];
			if (after.InsertedText.IndexOf('\n') >= 0)
				return false;
			// Typing continues where the last insertion ended; deleting continues at or before the last deletion
			if (before.InsertionLength > 0 && after.DeletionLength == 0)
				return after.StartOffset == before.StartOffset + before.InsertionLength;
			if (before.InsertionLength == 0 && after.InsertionLength == 0)
				return after.StartOffset == before.StartOffset || after.StartOffset + after.DeletionLength == before.StartOffset;
			return false;
		}

		/// <summary>Applies the inverse of each change of an entry, last first.</summary>
		private static void ApplyInverse(List<ITextChange> entry, ITextDocument document) {
			for (int changeIndex = entry.Count - 1; changeIndex >= 0; changeIndex--) {
				ITextChange original = entry[changeIndex];
				TextChangeOptions options = new TextChangeOptions();
				options.OffsetDelta = TextChangeOffsetDelta.None;
				options.CheckReadOnly = false;
				ITextChange inverse = document.CreateTextChange(TextChangeTypes.Undo, options);
				IList<ITextChangeOperation> operations = original.Operations;
				// Each operation's inserted span is replaced by its deleted text, last operation
				// first, so each start offset refers to the text as that operation left it.
				for (int index = operations.Count - 1; index >= 0; index--)
					inverse.ReplaceText(operations[index].StartOffset, operations[index].InsertionLength, operations[index].DeletedText);
				inverse.Apply();
			}
		}

		public bool Undo() {
			if (undoStack.Count == 0 || this.IsUndoingOrRedoing)
				return false;
			List<ITextChange> entry = undoStack[undoStack.Count - 1];
			undoStack.RemoveAt(undoStack.Count - 1);
			List<ITextChange> redoEntry = new List<ITextChange>();
			isUndoing = true;
			replayEntry = redoEntry;
			// The finally clears the flags and replayEntry even if applying throws, so later calls
			// are neither refused nor appended to a stale entry.
			try {
				ApplyInverse(entry, document);
			}
			finally {
				isUndoing = false;
				replayEntry = null;
			}
			// The redo entry holds the inverse changes; redoing applies their inverse in turn
			redoStack.Add(redoEntry);
			this.OnChanged();
			return true;
		}

		public bool Redo() {
			if (redoStack.Count == 0 || this.IsUndoingOrRedoing)
				return false;
			List<ITextChange> entry = redoStack[redoStack.Count - 1];
			redoStack.RemoveAt(redoStack.Count - 1);
			List<ITextChange> undoEntry = new List<ITextChange>();
			isRedoing = true;
			replayEntry = undoEntry;
			try {
				ApplyInverse(entry, document);
			}
			finally {
				isRedoing = false;
				replayEntry = null;
			}
			undoStack.Add(undoEntry);
			this.OnChanged();
			return true;
		}

		/// <summary>Forgets every change and every line change mark.</summary>
		public void Clear() {
			undoStack.Clear();
			redoStack.Clear();
			savedRanges.Clear();
			unsavedRanges.Clear();
			// A save point of 0 is kept, so IsAtSavePoint holds with the emptied stack; any other
			// value becomes -1.
			savePointIndex = (savePointIndex == 0 ? 0 : -1);
			this.OnChanged();
		}

		public void SetSavePoint() {
			savePointIndex = undoStack.Count;
			savedRanges.AddRange(unsavedRanges);
			unsavedRanges.Clear();
			this.OnChanged();
		}

		/// <summary>Makes the document count as changed until the next save point.</summary>
		internal void ClearSavePoint() {
			savePointIndex = -1;
		}

		private int unitDepth;

		/// <summary>Starts a unit: the changes recorded until <see cref="EndUnit"/> undo and redo as one entry. Units nest.</summary>
		public void BeginUnit() {
			if (this.IsUndoingOrRedoing)
				return;
			if (unitDepth++ == 0)
				replayEntry = new List<ITextChange>();
		}

		/// <summary>Ends a unit started with <see cref="BeginUnit"/>; the outermost end adds the unit's changes as one entry.</summary>
		public void EndUnit() {
			if (unitDepth <= 0)
				return;
			if (--unitDepth > 0)
				return;
			List<ITextChange> entry = replayEntry;
			replayEntry = null;
			if ((entry == null) || (entry.Count == 0))
				return;
			undoStack.Add(entry);
			if (savePointIndex > undoStack.Count - 1)
				savePointIndex = -1;
			redoStack.Clear();
			this.OnChanged();
		}

		public SavePointChangeType GetChangeTypeForLineRange(int startLineIndex, int endLineIndex) {
			ITextSnapshot snapshot = document.CurrentSnapshot;
			int first = Math.Min(startLineIndex, endLineIndex);
			int last = Math.Max(startLineIndex, endLineIndex);
			// Bounds may come in either order, and Unsaved wins when lines changed both before and
			// after the save.
			if (TouchesLines(unsavedRanges, snapshot, first, last))
				return SavePointChangeType.Unsaved;
			if (TouchesLines(savedRanges, snapshot, first, last))
				return SavePointChangeType.Saved;
			return SavePointChangeType.None;
		}

		private static bool TouchesLines(List<ITextVersionRange> ranges, ITextSnapshot snapshot, int firstLine, int lastLine) {
			foreach (ITextVersionRange versionRange in ranges) {
				TextSnapshotRange range = versionRange.Translate(snapshot);
				if (range.IsDeleted)
					continue;
				int rangeFirstLine = snapshot.Lines.IndexOf(range.FirstOffset);
				int rangeLastLine = snapshot.Lines.IndexOf(range.LastOffset);
				if (rangeFirstLine <= lastLine && rangeLastLine >= firstLine)
					return true;
			}
			return false;
		}

		/// <summary>Raises <see cref="Changed"/>.</summary>
		protected virtual void OnChanged() {
			EventHandler handler = this.Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
