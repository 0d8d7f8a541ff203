/*
 * Holds the document's current snapshot and moves it forward one version per applied change, with
 * an undo history that also defines the modified state. Each edit overload creates a TextChange
 * from the current snapshot, adds one operation and applies it; the && means Apply is skipped when
 * the operation is a no-op. Applying loops back into ApplyTextChange, which runs a fixed sequence:
 * checks, TextChanging, snapshot creation, undo recording and TextChanged.
 */
using System;
using QuaneniaSoftware.Text.Undo;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ITextDocument"/>: a chain of snapshots, one per applied change, and an undo history.
	/// </summary>
	public class TextDocument : ITextDocument {

		private TextSnapshot currentSnapshot;
		private string fileName;
		private bool isReadOnly;
		private int tabSize = 4;
		private bool autoConvertTabsToSpaces;
		private UndoHistory undoHistory;

		/// <summary>Initializes an empty document.</summary>
		public TextDocument() {
			// A new document starts at version 0 with empty text.
			currentSnapshot = new TextSnapshot(this, 0, String.Empty);
			undoHistory = new UndoHistory(this);
		}

		public ITextSnapshot CurrentSnapshot {
			get { return currentSnapshot; }
		}

		public string FileName {
			get { return fileName; }
			set { fileName = value; }
		}

		public bool IsReadOnly {
			get { return isReadOnly; }
			set { isReadOnly = value; }
		}

		public bool IsModified {
			get { return !undoHistory.IsAtSavePoint; }
			// Setting false marks the current history point as saved; setting true clears the save
			// point only when at it, so the document reads as modified.
			set {
				if (!value)
					undoHistory.SetSavePoint();
				else if (undoHistory.IsAtSavePoint)
					undoHistory.ClearSavePoint();
			}
		}

		public int TabSize {
			get { return tabSize; }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				tabSize = value;
			}
		}

		public bool AutoConvertTabsToSpaces {
			get { return autoConvertTabsToSpaces; }
			set { autoConvertTabsToSpaces = value; }
		}

		public IUndoHistory UndoHistory {
			get { return undoHistory; }
		}

		public event EventHandler<TextSnapshotChangingEventArgs> TextChanging;

		public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;

		public ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options) {
			return currentSnapshot.CreateTextChange(type, options);
		}

		public bool DeleteText(ITextChangeType type, TextRange textRange) {
			return this.DeleteText(type, textRange, null);
		}

		public bool DeleteText(ITextChangeType type, TextRange textRange, ITextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			return change.DeleteText(textRange) && change.Apply();
		}

		public bool DeleteText(ITextChangeType type, int offset, int length, ITextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			return change.DeleteText(offset, length) && change.Apply();
		}

		public bool InsertText(ITextChangeType type, int offset, string text) {
			return this.InsertText(type, offset, text, null);
		}

		public bool InsertText(ITextChangeType type, int offset, string text, ITextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			return change.InsertText(offset, text) && change.Apply();
		}

		public bool ReplaceText(ITextChangeType type, TextRange textRange, string text) {
			return this.ReplaceText(type, textRange, text, null);
		}

		public bool ReplaceText(ITextChangeType type, TextRange textRange, string text, ITextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			return change.ReplaceText(textRange, text) && change.Apply();
		}

		public bool ReplaceText(ITextChangeType type, int offset, int length, string text, ITextChangeOptions options) {
			ITextChange change = this.CreateTextChange(type, options);
			return change.ReplaceText(offset, length, text) && change.Apply();
		}

		public bool SetText(ITextChangeType type, string text) {
			ITextChange change = this.CreateTextChange(type, null);
			// Unlike SetText(string), this honours read-only and the normal options and leaves the
			// undo history intact.
			return change.ReplaceText(0, currentSnapshot.Length, text) && change.Apply();
		}

		public void SetText(string text) {
			TextChangeOptions options = new TextChangeOptions();
			// Loading text bypasses the read-only flag, and the history is then cleared and saved
			// even if the replace was a no-op, such as empty text replacing empty text.
			options.CheckReadOnly = false;
			ITextChange change = this.CreateTextChange(TextChangeTypes.SetText, options);
			if (change.ReplaceText(0, currentSnapshot.Length, text))
				change.Apply();
			undoHistory.Clear();
			undoHistory.SetSavePoint();
		}

		/// <summary>Runs a change: raises <see cref="TextChanging"/>, makes the next snapshot, records undo and raises <see cref="TextChanged"/>.</summary>
		internal bool ApplyTextChange(TextChange change) {
			// A change built from another document's snapshot is rejected.
			if (change.Document != this)
				throw new ArgumentException("The change belongs to another document.", "change");
			// Read-only blocks the change only when its options ask for the check.
			if (change.Options.CheckReadOnly && isReadOnly)
				return false;
			// Empty changes exit before TextChanging is raised.
			if (change.OperationList.Count == 0)
				return false;

			TextSnapshotChangingEventArgs changingArgs = new TextSnapshotChangingEventArgs(change);
			this.OnTextChanging(changingArgs);
			if (changingArgs.Cancel)
				return false;

			TextSnapshot oldSnapshot = currentSnapshot;
			// Prepared against the current snapshot, which may be later than the one the change
			// was made from.
			string newText = change.PrepareOperations(oldSnapshot);
			change.RemoveEmptyOperations();
			// Clamping in PrepareOperations can leave nothing to do; then no snapshot or undo
			// entry is made.
			if (change.OperationList.Count == 0)
				return false;

			TextSnapshot newSnapshot = this.CreateSnapshot(oldSnapshot.Version + 1, newText);
			// Linking old to new lets code holding an older snapshot follow NextChange and
			// NextSnapshot forward.
			oldSnapshot.SetNext(change, newSnapshot);
			currentSnapshot = newSnapshot;
			// Marked applied before undo and TextChanged so handlers see the final operations and
			// NewSnapshot.
			change.SetApplied(newSnapshot);

			undoHistory.Record(change);
			// Raised after currentSnapshot is updated; CodeDocument overrides the handler to
			// reparse.
			this.OnTextChanged(new TextSnapshotChangedEventArgs(oldSnapshot, newSnapshot, change));
			return true;
		}

		/// <summary>Creates the snapshot object for a version; derived documents may return their own kind.</summary>
		protected virtual TextSnapshot CreateSnapshot(int version, string text) {
			return new TextSnapshot(this, version, text);
		}

		/// <summary>Raises <see cref="TextChanging"/>.</summary>
		protected virtual void OnTextChanging(TextSnapshotChangingEventArgs e) {
			EventHandler<TextSnapshotChangingEventArgs> handler = this.TextChanging;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="TextChanged"/>.</summary>
		protected virtual void OnTextChanged(TextSnapshotChangedEventArgs e) {
			EventHandler<TextSnapshotChangedEventArgs> handler = this.TextChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
