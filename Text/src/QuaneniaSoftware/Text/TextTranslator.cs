/*
 * Maps an offset or range in one snapshot of a document to the matching place in another.
 * GetChanges walks the version chain from the older snapshot to the newer one and collects its
 * changes. Moving forward, the offset overload replays their operations in order; moving back, it
 * undoes them newest first, with operations last first. TranslateRange moves both edges that way,
 * then applies the zero-length and line-based modes.
 */
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Moves offsets and ranges between snapshots of one document by replaying the changes between them.
	/// </summary>
	internal static class TextTranslator {

		/// <summary>Returns the changes that lead from the older snapshot to the newer one.</summary>
		private static List<ITextChange> GetChanges(ITextSnapshot older, ITextSnapshot newer) {
			if (older.Document != newer.Document)
				throw new ArgumentException("The snapshots belong to different documents.");
			List<ITextChange> changes = new List<ITextChange>();
			ITextSnapshot snapshot = older;
			while (snapshot != newer) {
				if (snapshot == null || snapshot.NextChange == null)
					throw new ArgumentException("The snapshots are not on one version chain.");
				changes.Add(snapshot.NextChange);
				snapshot = snapshot.NextSnapshot;
			}
			return changes;
		}

		/// <summary>Moves an offset through one operation, forwards or (undoing it) backwards.</summary>
		private static int TranslateOffset(ITextChangeOperation operation, int offset, bool positive, bool forward) {
			int start = operation.StartOffset;
			int removed = (forward ? operation.DeletionLength : operation.InsertionLength);
			int added = (forward ? operation.InsertionLength : operation.DeletionLength);
			// Example, moving forward through an operation at 5 that deletes 4 and inserts 2:
			// offset 3 stays 3, offset 9 becomes 7, and offset 7 becomes 7 if positive, else 5.
			if (offset < start)
				return offset;
			// The end of a deletion shifts like later text. When nothing is removed, an offset
			// equal to start is an insertion point and falls through, where positive puts it after
			// the new text.
			if (offset > start + removed || (offset == start + removed && removed > 0))
				return offset + added - removed;
			// At an insertion point or inside the removed text
			return (positive ? start + added : start);
		}

		/// <summary>Moves an offset from one snapshot to another.</summary>
		internal static int TranslateOffset(ITextSnapshot from, ITextSnapshot to, int offset, bool positive) {
			if (from == to)
				return offset;
			bool forward = from.Version < to.Version;
			List<ITextChange> changes = (forward ? GetChanges(from, to) : GetChanges(to, from));
			if (forward) {
				foreach (ITextChange change in changes)
					foreach (ITextChangeOperation operation in change.Operations)
						offset = TranslateOffset(operation, offset, positive, true);
			}
			else {
				for (int changeIndex = changes.Count - 1; changeIndex >= 0; changeIndex--) {
					IList<ITextChangeOperation> operations = changes[changeIndex].Operations;
					for (int index = operations.Count - 1; index >= 0; index--)
						offset = TranslateOffset(operations[index], offset, positive, false);
				}
			}
			return Math.Max(0, Math.Min(offset, to.Length));
		}

		/// <summary>Moves a range from one snapshot to another.</summary>
		internal static TextRange TranslateRange(ITextSnapshot from, ITextSnapshot to, TextRange textRange, TextRangeTrackingModes trackingModes) {
			bool reversed = !textRange.IsNormalized;
			int first = textRange.FirstOffset;
			int last = textRange.LastOffset;
			// The first edge passes positive only without ExpandFirstEdge, so it stays after text
			// inserted right at it. The last edge moves past such text only with ExpandLastEdge.
			int newFirst = TranslateOffset(from, to, first, (trackingModes & TextRangeTrackingModes.ExpandFirstEdge) == 0);
			int newLast = TranslateOffset(from, to, last, (trackingModes & TextRangeTrackingModes.ExpandLastEdge) != 0);
			if (newLast < newFirst)
				newLast = newFirst;
			if ((trackingModes & TextRangeTrackingModes.DeleteWhenZeroLength) != 0 && newFirst == newLast && first != last)
				return TextRange.Deleted;
			if ((trackingModes & TextRangeTrackingModes.LineBased) != 0) {
				ITextSnapshotLineCollection lines = to.Lines;
				newFirst = lines[lines.IndexOf(newFirst)].StartOffset;
				ITextSnapshotLine lastLine = lines[lines.IndexOf(newLast)];
				// The end snaps to its line's end unless it sits exactly at a line start, so a
				// range ending at a line start does not take that line in; an empty range still
				// covers its line.
				if (newLast > lastLine.StartOffset || newLast == newFirst)
					newLast = lastLine.EndOffset;
			}
			return (reversed ? new TextRange(newLast, newFirst) : new TextRange(newFirst, newLast));
		}
	}
}
