namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Provides the common <see cref="IParserErrorResult"/> values.
	/// </summary>
	public static class ParserErrorResults {

		private static IParserErrorResult continueResult;

		/// <summary>Gets the result that reports the error and continues after the failed term.</summary>
		public static IParserErrorResult Continue {
			get {
				if (continueResult == null) {
					ParserErrorResult result = new ParserErrorResult();
					result.SetCanContinue(true);
					continueResult = result;
				}
				return continueResult;
			}
		}
	}
}
