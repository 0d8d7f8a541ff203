using System;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Ends a parse when an error handler says that parsing may not continue.
	/// </summary>
	internal class StopParseException : Exception {
	}
}
