// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Specifies the severity of a reported error.
	/// </summary>
	public enum ErrorLevel {
		/// <summary>An error.</summary>
		Error,
		/// <summary>An error that stops the operation.</summary>
		Critical,
		/// <summary>A warning.</summary>
		Warning,
		/// <summary>A suggestion.</summary>
		Advice,
	}

}
