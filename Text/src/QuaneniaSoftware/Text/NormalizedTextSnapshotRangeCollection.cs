using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A sorted list of non-overlapping normalized ranges of one snapshot; touching or overlapping ranges are merged.
	/// </summary>
	public class NormalizedTextSnapshotRangeCollection : IList<TextSnapshotRange> {

		private List<TextSnapshotRange> ranges = new List<TextSnapshotRange>();

		/// <summary>Initializes the collection with one range.</summary>
		public NormalizedTextSnapshotRangeCollection(TextSnapshotRange snapshotRange) : this(new TextSnapshotRange[] { snapshotRange }) {}

		/// <summary>Initializes the collection with ranges.</summary>
		public NormalizedTextSnapshotRangeCollection(params TextSnapshotRange[] snapshotRanges) : this((IEnumerable<TextSnapshotRange>)snapshotRanges, false) {}

		/// <summary>Initializes the collection with ranges; when <paramref name="isNormalized"/> they are taken as they are.</summary>
		public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> snapshotRanges, bool isNormalized) {
			if (snapshotRanges == null)
				throw new ArgumentNullException("snapshotRanges");
			if (isNormalized) {
				ranges.AddRange(snapshotRanges);
				return;
			}
			ITextSnapshot snapshot = null;
			List<TextRange> textRanges = new List<TextRange>();
			foreach (TextSnapshotRange range in snapshotRanges) {
				if (range.IsDeleted)
					continue;
				if (snapshot == null)
					snapshot = range.Snapshot;
				textRanges.Add(range.TranslateTo(snapshot, TextRangeTrackingModes.Default).TextRange.NormalizedTextRange);
			}
			textRanges.Sort();
			foreach (TextRange textRange in textRanges) {
				if (ranges.Count > 0 && ranges[ranges.Count - 1].TextRange.IntersectsWith(textRange)) {
					TextRange last = ranges[ranges.Count - 1].TextRange;
					ranges[ranges.Count - 1] = new TextSnapshotRange(snapshot, TextRange.Union(last, textRange));
				}
				else
					ranges.Add(new TextSnapshotRange(snapshot, textRange));
			}
		}

		/// <summary>Gets the snapshot of the ranges, or <see langword="null"/> if there are none.</summary>
		public ITextSnapshot Snapshot {
			get { return (ranges.Count > 0 ? ranges[0].Snapshot : null); }
		}

		/// <summary>Gets the number of ranges.</summary>
		public int Count {
			get { return ranges.Count; }
		}

		/// <summary>Gets a range by index.</summary>
		public TextSnapshotRange this[int index] {
			get { return ranges[index]; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>Returns the ranges that lie between these ranges, within <paramref name="snapshotRange"/>.</summary>
		public NormalizedTextSnapshotRangeCollection GetInverse(TextSnapshotRange snapshotRange) {
			List<TextSnapshotRange> result = new List<TextSnapshotRange>();
			TextRange bounds = snapshotRange.TextRange.NormalizedTextRange;
			int offset = bounds.StartOffset;
			foreach (TextSnapshotRange range in ranges) {
				TextRange textRange = range.TranslateTo(snapshotRange.Snapshot, TextRangeTrackingModes.Default).TextRange;
				if (textRange.StartOffset > offset)
					result.Add(new TextSnapshotRange(snapshotRange.Snapshot, offset, Math.Min(textRange.StartOffset, bounds.EndOffset)));
				offset = Math.Max(offset, textRange.EndOffset);
				if (offset >= bounds.EndOffset)
					break;
			}
			if (offset < bounds.EndOffset)
				result.Add(new TextSnapshotRange(snapshotRange.Snapshot, offset, bounds.EndOffset));
			return new NormalizedTextSnapshotRangeCollection(result, true);
		}

		/// <summary>Returns whether any range touches the offset.</summary>
		public bool IntersectsWith(int offset) {
			foreach (TextSnapshotRange range in ranges)
				if (range.IntersectsWith(offset))
					return true;
			return false;
		}

		/// <summary>Returns whether any range touches or overlaps the given one.</summary>
		public bool IntersectsWith(TextSnapshotRange snapshotRange) {
			foreach (TextSnapshotRange range in ranges)
				if (range.IntersectsWith(snapshotRange))
					return true;
			return false;
		}

		public int IndexOf(TextSnapshotRange item) { return ranges.IndexOf(item); }
		public bool Contains(TextSnapshotRange item) { return ranges.Contains(item); }
		public void CopyTo(TextSnapshotRange[] array, int arrayIndex) { ranges.CopyTo(array, arrayIndex); }
		public bool IsReadOnly { get { return true; } }
		public IEnumerator<TextSnapshotRange> GetEnumerator() { return ranges.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return ranges.GetEnumerator(); }
		void IList<TextSnapshotRange>.Insert(int index, TextSnapshotRange item) { throw new NotSupportedException(); }
		void IList<TextSnapshotRange>.RemoveAt(int index) { throw new NotSupportedException(); }
		void ICollection<TextSnapshotRange>.Add(TextSnapshotRange item) { throw new NotSupportedException(); }
		void ICollection<TextSnapshotRange>.Clear() { throw new NotSupportedException(); }
		bool ICollection<TextSnapshotRange>.Remove(TextSnapshotRange item) { throw new NotSupportedException(); }
	}
}
