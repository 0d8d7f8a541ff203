// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents the span of source text between two points.
	/// </summary>
	public struct SourceSpan {

		private SourcePoint start;
		private SourcePoint end;

		internal SourceSpan(SourcePoint start, SourcePoint end) {
			this.start = start;
			this.end = end;
		}

		/// <summary>
		/// Gets the point after the last character of the span.
		/// </summary>
		public SourcePoint End {
			get { return this.end; }
		}

		/// <summary>
		/// Gets the number of characters in the span.
		/// </summary>
		public int Length {
			get { return this.end.Offset - this.start.Offset; }
		}

		/// <summary>
		/// Gets the point of the first character of the span.
		/// </summary>
		public SourcePoint Start {
			get { return this.start; }
		}

	}

}
