using System;

namespace QuaneniaSoftware.Text.RegularExpressions {

	/// <summary>
	/// Thrown when a regular expression pattern is not valid.
	/// </summary>
	public class InvalidRegexPatternException : ArgumentException {

		/// <summary>Initializes a new instance of the <see cref="InvalidRegexPatternException"/> class.</summary>
		public InvalidRegexPatternException(string message) : base(message) {}

		/// <summary>Initializes a new instance of the <see cref="InvalidRegexPatternException"/> class.</summary>
		public InvalidRegexPatternException(string message, Exception innerException) : base(message, innerException) {}
	}
}
