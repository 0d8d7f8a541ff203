namespace QuaneniaSoftware.Products.Text.LLParser
{
	/// <summary>
	/// Names of the shared resource strings of the assembly.
	/// </summary>
	public enum SRName
	{
		/// <summary>A grammar production contains itself.</summary>
		BadGrammarCircularProduction = 0,
		/// <summary>A token or term was expected.</summary>
		ParseErrorExpectedToken = 1,
		/// <summary>Type arguments are not allowed.</summary>
		ParseErrorTypeArgumentsNotAllowed = 2,
		/// <summary>A collection type that a tree construction cannot fill.</summary>
		UnsupportedExpressionCollectionType = 3,
	}
}
