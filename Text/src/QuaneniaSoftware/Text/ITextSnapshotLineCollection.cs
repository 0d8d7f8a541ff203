using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The lines of a snapshot.
	/// </summary>
	public interface ITextSnapshotLineCollection : IEnumerable<ITextSnapshotLine> {

		/// <summary>Gets the number of lines (at least one).</summary>
		int Count { get; }

		/// <summary>Gets a line by index.</summary>
		ITextSnapshotLine this[int index] { get; }

		/// <summary>Returns the index of the line that holds an offset.</summary>
		int IndexOf(int offset);

		/// <summary>Returns the offset range of a line, without its terminator.</summary>
		TextRange GetLineTextRange(int lineIndex);
	}
}
