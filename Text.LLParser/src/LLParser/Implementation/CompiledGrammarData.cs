using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Holds what compiling a grammar found: its symbols and the interpreter that parses with it.
	/// </summary>
	public class CompiledGrammarData {

		private readonly DebuggingData debuggingData;
		private readonly List<NonTerminal> nonTerminals;
		private readonly List<Terminal> terminals;

		internal CompiledGrammarData(List<NonTerminal> nonTerminals, List<Terminal> terminals, ParserInterpreter interpreter) {
			this.nonTerminals = nonTerminals;
			this.terminals = terminals;
			this.debuggingData = new DebuggingData(interpreter);
		}

		/// <summary>Returns the terminals, in the order the grammar reaches them from its root.</summary>
		/// <returns>The terminals.</returns>
		public IEnumerable<Terminal> GetAllTerminals() {
			return terminals.AsReadOnly();
		}

		/// <summary>Returns the data the grammar debugger uses.</summary>
		/// <returns>The debugging data.</returns>
		public DebuggingData GetDebuggingData() {
			return debuggingData;
		}

		/// <summary>Returns the non-terminals, in the order the grammar reaches them from its root.</summary>
		/// <returns>The non-terminals.</returns>
		public IEnumerable<NonTerminal> GetNonTerminals() {
			return nonTerminals.AsReadOnly();
		}
	}
}
