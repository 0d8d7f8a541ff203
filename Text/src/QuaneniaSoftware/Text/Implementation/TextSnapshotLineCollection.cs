/*
 * Presents a snapshot's lines as a read-only indexed collection whose Count is the length of the
 * snapshot's LineStarts array. Indexing and enumeration build a new TextSnapshotLine each time,
 * and IndexOf passes the offset to the snapshot's GetLineIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The lines of a <see cref="TextSnapshot"/>.
	/// </summary>
	internal class TextSnapshotLineCollection : ITextSnapshotLineCollection {

		private TextSnapshot snapshot;

		internal TextSnapshotLineCollection(TextSnapshot snapshot) {
			this.snapshot = snapshot;
		}

		public int Count {
			get { return snapshot.LineStarts.Length; }
		}

		public ITextSnapshotLine this[int index] {
			get {
				// Bad indexes are rejected here, before they reach LineStarts.
				if (index < 0 || index >= this.Count)
					throw new ArgumentOutOfRangeException("index");
				return new TextSnapshotLine(snapshot, index);
			}
		}

		public int IndexOf(int offset) {
			return snapshot.GetLineIndex(offset);
		}

		public TextRange GetLineTextRange(int lineIndex) {
			return this[lineIndex].TextRange;
		}

		public IEnumerator<ITextSnapshotLine> GetEnumerator() {
			for (int index = 0; index < this.Count; index++)
				yield return new TextSnapshotLine(snapshot, index);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}
}
