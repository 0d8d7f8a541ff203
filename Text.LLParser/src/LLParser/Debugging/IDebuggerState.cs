using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Represents the state of the grammar debugger: breakpoints, and what the parse has reached.
	/// </summary>
	public interface IDebuggerState {

		/// <summary>Adds a breakpoint on a symbol.</summary>
		/// <param name="symbol">The symbol.</param>
		void AddBreakpoint(IDebuggableSymbol symbol);

		/// <summary>Gets the breakpoints.</summary>
		IList<IBreakpoint> Breakpoints { get; }

		/// <summary>Gets the EBNF text of the grammar.</summary>
		string Ebnf { get; }

		/// <summary>Gets whether a can-match test prompted the break.</summary>
		bool IsBreakForCanMatch { get; }

		/// <summary>Gets the matches of the production being parsed.</summary>
		IList<IDebuggableAstNodeMatch> Matches { get; }

		/// <summary>Gets the non-terminals of the grammar.</summary>
		IList<IDebuggableNonTerminal> NonTerminals { get; }

		/// <summary>Gets the non-terminals being parsed, innermost on top.</summary>
		Stack<IDebuggableNonTerminal> NonTerminalStack { get; }

		/// <summary>Gets the errors reported so far.</summary>
		IEnumerable<IParseError> ParseErrors { get; }

		/// <summary>Removes the breakpoints on a symbol.</summary>
		/// <param name="symbol">The symbol.</param>
		void RemoveBreakpoint(IDebuggableSymbol symbol);

		/// <summary>Gets the root node built so far.</summary>
		IDebuggableAstNode RootNode { get; }

		/// <summary>Gets the terminals of the grammar.</summary>
		IList<IDebuggableTerminal> Terminals { get; }

		/// <summary>Gets the terms being parsed, innermost on top.</summary>
		Stack<IDebuggableEbnfTerm> TermStack { get; }

		/// <summary>Gets the token reader.</summary>
		ITokenReader TokenReader { get; }
	}
}
