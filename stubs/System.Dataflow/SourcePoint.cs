// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents a point in a source text: an offset and a 1-based line and column.
	/// </summary>
	public struct SourcePoint {

		private int offset;
		private int line;
		private int column;

		/// <summary>
		/// The point that precedes every valid point; it is not valid itself.
		/// </summary>
		public static readonly SourcePoint MinValue = new SourcePoint();

		/// <summary>
		/// Initializes a new instance of the <see cref="SourcePoint"/> structure.
		/// </summary>
		/// <param name="offset">The 0-based offset in the text.</param>
		/// <param name="line">The 1-based line.</param>
		/// <param name="column">The 1-based column.</param>
		public SourcePoint(int offset, int line, int column) {
			this.offset = offset;
			this.line = line;
			this.column = column;
		}

		/// <summary>
		/// Gets the 1-based column.
		/// </summary>
		public int Column {
			get { return this.column; }
		}

		/// <summary>
		/// Gets whether the point has a line and a column.
		/// </summary>
		public bool IsValid {
			get { return (this.line > 0) && (this.column > 0); }
		}

		/// <summary>
		/// Gets the 1-based line.
		/// </summary>
		public int Line {
			get { return this.line; }
		}

		/// <summary>
		/// Gets the 0-based offset in the text.
		/// </summary>
		internal int Offset {
			get { return this.offset; }
		}

		/// <summary>
		/// Returns the point that follows the specified character.
		/// </summary>
		internal SourcePoint Advance(char ch) {
			if (ch == '\n')
				return new SourcePoint(this.offset + 1, this.line + 1, 1);
			return new SourcePoint(this.offset + 1, this.line, this.column + 1);
		}

	}

}
