// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// Describes a reported error.
	/// </summary>
	public class ErrorInformation {

		private ErrorLevel level;
		private string message;
		private IList<object> arguments;
		private ISourceLocation location;

		internal ErrorInformation(ErrorLevel level, string message, ISourceLocation location, params object[] arguments) {
			this.level = level;
			this.message = message;
			this.location = location;
			this.arguments = Array.AsReadOnly(arguments);
		}

		/// <summary>
		/// Gets the arguments of the <see cref="Message"/> format.
		/// </summary>
		public IList<object> Arguments {
			get { return this.arguments; }
		}

		/// <summary>
		/// Gets the severity.
		/// </summary>
		public ErrorLevel Level {
			get { return this.level; }
		}

		/// <summary>
		/// Gets where the error is in the source text.
		/// </summary>
		public ISourceLocation Location {
			get { return this.location; }
		}

		/// <summary>
		/// Gets the message, a format that takes the <see cref="Arguments"/>.
		/// </summary>
		public string Message {
			get { return this.message; }
		}

	}

}
