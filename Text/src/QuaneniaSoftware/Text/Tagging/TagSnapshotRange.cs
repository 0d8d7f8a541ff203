using System;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A tag and the snapshot range it covers.
	/// </summary>
	public class TagSnapshotRange<T> where T : ITag {

		private TextSnapshotRange snapshotRange;
		private T tag;

		/// <summary>Initializes a new instance of the <see cref="TagSnapshotRange{T}"/> class.</summary>
		public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag) {
			if (tag == null)
				throw new ArgumentNullException("tag");
			this.snapshotRange = snapshotRange;
			this.tag = tag;
		}

		/// <summary>Gets the range.</summary>
		public TextSnapshotRange SnapshotRange {
			get { return snapshotRange; }
		}

		/// <summary>Gets the tag.</summary>
		public T Tag {
			get { return tag; }
		}

		/// <summary>Returns the range and tag.</summary>
		public override string ToString() {
			return snapshotRange + " " + tag;
		}
	}
}
