// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Receives the errors found while reading or parsing a text.
	/// </summary>
	public abstract class ErrorReporter {

		/// <summary>
		/// Reports the specified error.
		/// </summary>
		internal void Report(ErrorInformation errorInformation) {
			this.OnError(errorInformation);
		}

		/// <summary>
		/// Occurs when an error is reported.
		/// </summary>
		/// <param name="errorInformation">The error.</param>
		protected abstract void OnError(ErrorInformation errorInformation);

	}

}
