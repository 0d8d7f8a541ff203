namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents what an error handler tells the parser to do.
	/// </summary>
	public interface IParserErrorResult {

		/// <summary>Gets whether recovery and parsing should continue.</summary>
		bool CanContinue { get; }

		/// <summary>Gets whether the default error should be reported.</summary>
		bool CanReportError { get; }
	}
}
