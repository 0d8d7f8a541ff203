using System;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// The exception thrown when a grammar cannot be used, such as when a production contains itself.
	/// </summary>
	public class InvalidGrammarException : Exception {

		/// <summary>Initializes a new instance of the <see cref="InvalidGrammarException"/> class.</summary>
		/// <param name="message">The message.</param>
		public InvalidGrammarException(string message) : base(message) {
		}
	}
}
