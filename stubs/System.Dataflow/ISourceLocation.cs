// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents something that has a place in a source text.
	/// </summary>
	public interface ISourceLocation {

		/// <summary>
		/// Gets the span of source text.
		/// </summary>
		SourceSpan Span { get; }

	}

}
