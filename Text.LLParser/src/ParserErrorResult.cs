using QuaneniaSoftware.Text.Parsing.LLParser;

internal class ParserErrorResult : IParserErrorResult {

	private bool canReportError;
	private bool canContinue;

	/// <summary>
	/// Initializes a new instance of the <see cref="ParserErrorResult" /> class.
	/// </summary>
	public ParserErrorResult() {
		this.SetCanReportError(true);
	}

	/// <summary>
	/// Gets whether default error reporting should be allowed.
	/// </summary>
	public bool CanReportError {
		get { return canReportError; }
	}

	/// <summary>
	/// Sets whether default error reporting should be allowed.
	/// </summary>
	public void SetCanReportError(bool value) {
		canReportError = value;
	}

	/// <summary>
	/// Gets whether recovery and parsing should continue.
	/// </summary>
	public bool CanContinue {
		get { return canContinue; }
	}

	/// <summary>
	/// Sets whether recovery and parsing should continue.
	/// </summary>
	public void SetCanContinue(bool value) {
		canContinue = value;
	}

}
