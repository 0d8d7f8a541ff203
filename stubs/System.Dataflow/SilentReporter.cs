// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// An <see cref="ErrorReporter"/> that drops the errors it receives.
	/// </summary>
	public class SilentReporter : ErrorReporter {

		/// <summary>
		/// Occurs when an error is reported; the error is dropped.
		/// </summary>
		/// <param name="errorInformation">The error.</param>
		protected override void OnError(ErrorInformation errorInformation) {
			// Dropping errors is what this reporter is for
		}

	}

}
