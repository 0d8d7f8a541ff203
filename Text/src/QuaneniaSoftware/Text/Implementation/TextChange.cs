/*
 * Collects a batch of text edits against one snapshot and carries them into the owning document.
 * Every Delete, Insert and Replace overload funnels into AddOperation, which only records the
 * edit. Apply hands the change to its TextDocument, which calls PrepareOperations against the
 * current text, then RemoveEmptyOperations, then SetApplied; after that the operation list is
 * frozen and any further edit throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ITextChange"/>. Operations are collected as given and, on <see cref="Apply"/>, turned into
	/// operations on the text as it is when each runs, following <see cref="ITextChangeOptions.OffsetDelta"/>.
	/// </summary>
	public class TextChange : ITextChange {

		private TextSnapshot snapshot;
		private ITextChangeType type;
		private ITextChangeOptions options;
		private List<TextChangeOperation> operations = new List<TextChangeOperation>();
		private ITextSnapshot newSnapshot;
		private bool isApplied;
		private IList<ITextChangeOperation> appliedOperations;

		/// <summary>Initializes a change based on a snapshot.</summary>
		public TextChange(TextSnapshot snapshot, ITextChangeType type, ITextChangeOptions options) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			this.snapshot = snapshot;
			this.type = type ?? TextChangeTypes.Custom;
			this.options = options ?? new TextChangeOptions();
		}

		public ITextChangeType Type {
			get { return type; }
		}

		public ITextChangeOptions Options {
			get { return options; }
		}

		public ITextDocument Document {
			get { return snapshot.Document; }
		}

		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public ITextSnapshot NewSnapshot {
			get { return newSnapshot; }
		}

		public IList<ITextChangeOperation> Operations {
			get {
				// Once applied the operations no longer change, so the list is kept
				if (appliedOperations != null)
					return appliedOperations;
				// Before apply, each call builds a fresh read-only list; it holds the same
				// operation objects, whose offsets are rewritten when the change runs.
				return new ReadOnlyCollection<ITextChangeOperation>(operations.ConvertAll<ITextChangeOperation>(delegate(TextChangeOperation operation) { return operation; }));
			}
		}

		/// <summary>
		/// A negative length describes a span ending at the offset: offset 10, length -3 becomes
		/// offset 7, length 3. Returns false, adding nothing, when the edit neither deletes nor
		/// inserts.
		/// </summary>
		private bool AddOperation(int offset, int length, string text) {
			if (isApplied)
				throw new InvalidOperationException("The change has already been applied.");
			if (length < 0) {
				offset += length;
				length = -length;
			}
			if (offset < 0)
				throw new ArgumentOutOfRangeException("offset");
			// Inserted text is stored with '\n' line ends to match snapshot text; null becomes
			// empty, which makes the edit a pure deletion.
			text = TextSnapshot.NormalizeLineTerminators(text) ?? String.Empty;
			if (length == 0 && text.Length == 0)
				return false;
			operations.Add(new TextChangeOperation(offset, length, text));
			return true;
		}

		public bool DeleteText(TextRange textRange) {
			return this.AddOperation(textRange.FirstOffset, textRange.AbsoluteLength, null);
		}

		public bool DeleteText(int offset, int length) {
			return this.AddOperation(offset, length, null);
		}

		public bool InsertText(int offset, string text) {
			return this.AddOperation(offset, 0, text);
		}

		public bool ReplaceText(TextRange textRange, string text) {
			return this.AddOperation(textRange.FirstOffset, textRange.AbsoluteLength, text);
		}

		public bool ReplaceText(int offset, int length, string text) {
			return this.AddOperation(offset, length, text);
		}

		public bool Apply() {
			if (isApplied)
				return false;
			TextDocument document = snapshot.Document as TextDocument;
			if (document == null)
				throw new InvalidOperationException("The snapshot's document cannot apply changes.");
			return document.ApplyTextChange(this);
		}

		/// <summary>
		/// Turns the operations into ones on the current text of <paramref name="currentSnapshot"/>, in the order they run,
		/// and returns the new text. Deleted text is filled in.
		/// </summary>
		internal string PrepareOperations(TextSnapshot currentSnapshot) {
			StringBuilder text = new StringBuilder(currentSnapshot.Text);
			// Parallel lists with one entry per operation already run: its offsets as given and
			// its length change.
			List<int> originalStarts = new List<int>();
			List<int> originalEnds = new List<int>();
			List<int> deltas = new List<int>();

			foreach (TextChangeOperation operation in operations) {
				int start = operation.StartOffset;
				int end = start + operation.DeletionLength;
				int originalStart = start;
				int originalEnd = end;

				// With OffsetDelta None each offset is taken as it stands against the text left by
				// the operations before it.
				if (options.OffsetDelta != TextChangeOffsetDelta.None) {
					// Offsets refer to the snapshot the change was based on
					if (currentSnapshot != snapshot) {
						// The document has moved on since the change was created, so base offsets
						// are mapped to the current snapshot; the end may not fall before the
						// start.
						start = TextTranslator.TranslateOffset(snapshot, currentSnapshot, start, false);
						end = Math.Max(start, TextTranslator.TranslateOffset(snapshot, currentSnapshot, end, false));
					}
					int shift = 0;
					for (int index = 0; index < deltas.Count; index++) {
						// Forward shifts by every earlier delta; the other mode shifts only by
						// earlier operations starting before this one, or pure insertions at the
						// same start. Example on the base text: insert "XY" at 4, then insert "Z"
						// at 1; Forward puts Z at 3, the other mode at 1.
						if (options.OffsetDelta == TextChangeOffsetDelta.Forward || originalStarts[index] < originalStart || (originalStarts[index] == originalStart && originalEnds[index] <= originalStart))
							shift += deltas[index];
					}
					start += shift;
					end += shift;
				}

				// Clamping keeps out-of-range offsets from throwing: a deletion past the end
				// shrinks, possibly to nothing.
				start = Math.Max(0, Math.Min(start, text.Length));
				end = Math.Max(start, Math.Min(end, text.Length));
				operation.StartOffset = start;
				operation.DeletionLength = end - start;
				// The removed text is recorded before it is cut, so the operation describes
				// exactly what changed.
				operation.DeletedText = text.ToString(start, end - start);
				text.Remove(start, end - start);
				text.Insert(start, operation.InsertedText);

				originalStarts.Add(originalStart);
				originalEnds.Add(originalEnd);
				deltas.Add(operation.InsertionLength - operation.DeletionLength);
			}
			return text.ToString();
		}

		/// <summary>Marks the change applied.</summary>
		internal void SetApplied(ITextSnapshot resultSnapshot) {
			newSnapshot = resultSnapshot;
			isApplied = true;
			appliedOperations = new ReadOnlyCollection<ITextChangeOperation>(operations.ConvertAll<ITextChangeOperation>(delegate(TextChangeOperation operation) { return operation; }));
		}

		/// <summary>Removes operations that neither delete nor insert.</summary>
		internal void RemoveEmptyOperations() {
			// Needed because clamping can shrink an operation to nothing: deleting 5 characters at
			// offset 20 of a 10-character text ends at offset 10 with length 0.
			operations.RemoveAll(delegate(TextChangeOperation operation) { return operation.DeletionLength == 0 && operation.InsertionLength == 0; });
		}

		internal List<TextChangeOperation> OperationList {
			get { return operations; }
		}
	}
}
