using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Data for the event raised after a change is applied.
	/// </summary>
	public class TextSnapshotChangedEventArgs : EventArgs {

		private ITextSnapshot oldSnapshot;
		private ITextSnapshot newSnapshot;
		private ITextChange change;

		/// <summary>Initializes a new instance of the <see cref="TextSnapshotChangedEventArgs"/> class.</summary>
		public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange change) {
			this.oldSnapshot = oldSnapshot;
			this.newSnapshot = newSnapshot;
			this.change = change;
		}

		/// <summary>Gets the snapshot before the change.</summary>
		public ITextSnapshot OldSnapshot {
			get { return oldSnapshot; }
		}

		/// <summary>Gets the snapshot after the change.</summary>
		public ITextSnapshot NewSnapshot {
			get { return newSnapshot; }
		}

		/// <summary>Gets the change.</summary>
		public ITextChange TextChange {
			get { return change; }
		}

		/// <summary>Gets the kind of change.</summary>
		public ITextChangeType Type {
			get { return (change != null ? change.Type : null); }
		}

		/// <summary>Gets the range of the new snapshot that the change touched.</summary>
		public TextSnapshotRange ChangedSnapshotRange {
			get {
				if (change == null || change.Operations.Count == 0)
					return new TextSnapshotRange(newSnapshot, 0, newSnapshot.Length);
				int start = -1;
				int end = -1;
				foreach (ITextChangeOperation operation in change.Operations) {
					int opStart = operation.StartOffset;
					int opEnd = opStart + operation.DeletionLength;
					int delta = operation.InsertionLength - operation.DeletionLength;
					if (start < 0) {
						start = opStart;
						end = opStart + operation.InsertionLength;
						continue;
					}
					// Move the range found so far through this operation, then add the inserted text
					if (start >= opEnd)
						start += delta;
					else if (start > opStart)
						start = opStart;
					if (end >= opEnd)
						end += delta;
					else if (end > opStart)
						end = opStart + operation.InsertionLength;
					start = Math.Min(start, opStart);
					end = Math.Max(end, opStart + operation.InsertionLength);
				}
				return new TextSnapshotRange(newSnapshot, start, Math.Min(end, newSnapshot.Length));
			}
		}
	}
}
