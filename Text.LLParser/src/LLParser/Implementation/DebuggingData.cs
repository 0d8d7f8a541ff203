namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Holds the parts of a compiled grammar that the grammar debugger attaches to.
	/// </summary>
	public class DebuggingData {

		private readonly ParserInterpreter interpreter;

		internal DebuggingData(ParserInterpreter interpreter) {
			this.interpreter = interpreter;
		}

		/// <summary>Returns the interpreter that parses with the grammar.</summary>
		/// <returns>The interpreter.</returns>
		public ParserInterpreter GetParserInterpreter() {
			return interpreter;
		}
	}
}
