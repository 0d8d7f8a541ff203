using System;
using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Runs the productions of a compiled grammar over a token reader: it chooses alternatives by their
	/// look-ahead conditions, runs the callbacks and error handlers, recovers from errors and builds the AST.
	/// </summary>
	public class ParserInterpreter {

		private DebuggerState debugContext;
		private readonly Grammar grammar;

		internal ParserInterpreter(Grammar grammar) {
			this.grammar = grammar;
		}

		/// <summary>Occurs when the parse reaches a symbol that has a breakpoint, while a debugger is attached.</summary>
		public event EventHandler<DebuggerBreakEventArgs> Break;

		/// <summary>Attaches a debugger, which then follows the parses and stops at its breakpoints.</summary>
		/// <param name="context">The debugger state.</param>
		internal void AttachDebugContext(DebuggerState context) {
			this.debugContext = context;
		}

		/// <summary>Detaches the debugger.</summary>
		public void Reset() {
			this.debugContext = null;
		}

		#region Parse

		/// <summary>Parses the tokens of a reader with the grammar.</summary>
		/// <param name="parser">The parser.</param>
		/// <param name="tokenReader">The token reader.</param>
		/// <returns>The state at the end of the parse.</returns>
		internal ParserState Parse(ILLParser parser, ITokenReader tokenReader) {
			if (tokenReader == null)
				throw new ArgumentNullException("tokenReader");

			tokenReader.Initialize();
			ParserState state = new ParserState(this, parser, tokenReader);
			DebuggerState debugger = this.debugContext;
			if (debugger != null)
				debugger.SetParserState(state);

			try {
				this.Match(grammar.RootTerm, state, true);

				// Tokens left after the root: report them and skip to the end
				if (!tokenReader.IsAtEnd) {
					this.ReportExpected(grammar.RootTerm.Follow, state);
					while (!tokenReader.IsAtEnd)
						tokenReader.Advance();
				}
			}
			catch (StopParseException) {
			}
			return state;
		}

		private static int GetEndOffset(ITokenReader reader, int startOffset) {
			IToken token = reader.Token;
			if ((token != null) && (token.EndOffset > startOffset))
				return token.EndOffset;
			return startOffset;
		}

		/// <summary>Matches a term.</summary>
		/// <returns>Whether the term matched, possibly after recovering; <see langword="false"/> only when it was not required.</returns>
		private bool Match(EbnfTerm term, ParserState state, bool isRequired) {
			if (!term.Condition.MatchesState(state) && !term.IsNullable) {
				if (!isRequired)
					return false;
				return this.Recover(term, state);
			}

			this.EnterTerm(term);
			try {
				ITokenReader reader = state.TokenReader;
				AstBuilder builder = state.Builder;
				bool isGroup = (term.Label != null) && !(term is EbnfSymbol) && !((term is EbnfProduction) && (((EbnfProduction)term).TreeConstructor != null));
				int startOffset = reader.Offset;
				if (isGroup)
					builder.BeginGroup(startOffset);

				switch (term.Type) {
					case NodeKind.EbnfTerminal:
						this.MatchTerminal((EbnfTerminal)term, state);
						break;
					case NodeKind.EbnfNonTerminal:
						this.MatchNonTerminal(((EbnfNonTerminal)term).NonTerminal, term.Label, state);
						break;
					case NodeKind.EbnfConcatenation:
						foreach (EbnfTerm child in ((EbnfConcatenation)term).Terms)
							this.Match(child, state, true);
						break;
					case NodeKind.EbnfAlternation:
						this.MatchAlternation((EbnfAlternation)term, state);
						break;
					case NodeKind.EbnfQuantifier:
						this.MatchQuantifier((EbnfQuantifier)term, state);
						break;
					case NodeKind.EbnfProduction:
						this.MatchProduction((EbnfProduction)term, state);
						break;
				}

				if (isGroup)
					builder.CompleteLabeledNode(term.Label, GetEndOffset(reader, startOffset));
				if (term.CompleteCallback != null)
					term.CompleteCallback(state);
				return true;
			}
			finally {
				this.LeaveTerm();
			}
		}

		private void MatchAlternation(EbnfAlternation alternation, ParserState state) {
			foreach (EbnfProduction production in alternation.Productions) {
				if (production.Condition.MatchesState(state)) {
					this.Match(production, state, true);
					return;
				}
			}
			foreach (EbnfProduction production in alternation.Productions) {
				if (production.IsNullable) {
					this.Match(production, state, true);
					return;
				}
			}
			this.ReportExpected(alternation.Condition, state);
		}

		private void MatchNonTerminal(NonTerminal nonTerminal, string label, ParserState state) {
			ITokenReader reader = state.TokenReader;
			AstBuilder builder = state.Builder;
			ParseContext context = state.Context;
			ParseScope scope = context.Scope();
			int startOffset = reader.Offset;

			this.EnterNonTerminal(nonTerminal, state);
			context.SetScope(new ParseScope(nonTerminal, scope, startOffset));
			try {
				EbnfProduction production = nonTerminal.Production;
				builder.BeginGroup(startOffset);
				if (production != null)
					this.Match(production, state, true);
				int endOffset = GetEndOffset(reader, startOffset);
				if (production == null)
					builder.EndGroup();
				else if (production.TreeConstructor != null)
					builder.CompleteConstructedProduction(production, endOffset);
				else
					builder.CompleteDefaultProduction(production, endOffset);
				if (label != null)
					builder.SetLabel(label);
			}
			finally {
				context.SetScope(scope);
				this.LeaveNonTerminal();
			}

			if (nonTerminal.CompleteCallback != null)
				nonTerminal.CompleteCallback(state);
		}

		private void MatchProduction(EbnfProduction production, ParserState state) {
			// The production of a non-terminal is grouped by the non-terminal
			if (production.IsRoot || (production.TreeConstructor == null)) {
				this.Match(production.PatternExpression, state, true);
				return;
			}

			ITokenReader reader = state.TokenReader;
			int startOffset = reader.Offset;
			state.Builder.BeginGroup(startOffset);
			this.Match(production.PatternExpression, state, true);
			state.Builder.CompleteConstructedProduction(production, GetEndOffset(reader, startOffset));
		}

		private void MatchQuantifier(EbnfQuantifier quantifier, ParserState state) {
			ITokenReader reader = state.TokenReader;
			EbnfTerm child = quantifier.Child;
			int count = 0;
			while (!quantifier.Maximum.HasValue || (count < quantifier.Maximum.Value)) {
				int offset = reader.Offset;
				bool wasAtEnd = reader.IsAtEnd;
				if (child.Condition.MatchesState(state) || (count < quantifier.Minimum)) {
					this.Match(child, state, true);
					count++;
				}
				else if (!quantifier.Maximum.HasValue && !wasAtEnd && !quantifier.Follow.MatchesState(state)) {
					// A token that can neither repeat the term nor follow the list: report it and skip to where the
					// list can go on
					this.ReportExpected(child.Condition, state);
					while (!reader.IsAtEnd && !child.Condition.MatchesState(state) && !quantifier.Follow.MatchesState(state))
						reader.Advance();
					if (!child.Condition.MatchesState(state))
						break;
					continue;
				}
				else
					break;

				// A repetition that consumes nothing would repeat for ever
				if ((reader.Offset == offset) && (reader.IsAtEnd == wasAtEnd))
					break;
			}
		}

		private void MatchTerminal(EbnfTerminal term, ParserState state) {
			ITokenReader reader = state.TokenReader;
			this.CheckBreakpoint(term.Terminal, state, false);
			if (reader.IsAtEnd || (reader.LookAheadToken == null))
				return;

			if (term.Label != null)
				state.Builder.AddLabeledTokenNode(term.Label, reader);
			else
				state.Builder.AddTokenNode(reader);
			reader.Advance();
		}

		#endregion

		#region Errors

		private static string DescribeCondition(IMatchCondition condition, Grammar grammar) {
			StringBuilder text = new StringBuilder();
			IEnumerable<Terminal> terminals = (condition != null ? condition.GetFirstSet(grammar) : null);
			if (terminals != null) {
				foreach (Terminal terminal in terminals) {
					if (text.Length > 0)
						text.Append(", ");
					text.Append(terminal.ErrorAlias ?? terminal.Key);
				}
			}
			return text.ToString();
		}

		private static string DescribeTerm(EbnfTerm term, Grammar grammar) {
			EbnfSymbol symbol = term as EbnfSymbol;
			if (symbol != null)
				return symbol.Symbol.ErrorAlias ?? symbol.Symbol.Key;
			return DescribeCondition(term.Condition, grammar);
		}

		/// <summary>Handles a required term that cannot match.</summary>
		/// <returns><see langword="true"/>: the parse goes on after the term.</returns>
		private bool Recover(EbnfTerm term, ParserState state) {
			ITokenReader reader = state.TokenReader;
			ParseContext context = state.Context;
			IToken token = reader.LookAheadToken;
			int errorOffset = reader.Offset;
			string expected = DescribeTerm(term, grammar);

			// A handler of the term, or else of the non-terminal being parsed, decides first
			Func<IParserState, IParserErrorResult> handler = term.ErrorHandler;
			if ((handler == null) && (context.Scope() != null))
				handler = context.Scope().NonTerminal.ErrorHandler;
			if (handler != null) {
				IParserErrorResult result = handler(state);
				context.SetCanResume((result != null) && result.CanContinue);
				if ((result == null) || result.CanReportError)
					this.ReportError(expected, token, errorOffset, state);
				if (!context.CanResume())
					throw new StopParseException();
				if ((reader.Offset != errorOffset) && term.Condition.MatchesState(state))
					return this.Match(term, state, false);
				return true;
			}

			this.ReportError(expected, token, errorOffset, state);
			if (context.CanRecover()) {
				// Skip to where the term can match, or to what can follow it
				while (!reader.IsAtEnd) {
					if (term.Condition.MatchesState(state))
						return this.Match(term, state, false);
					if (term.Follow.MatchesState(state))
						break;
					reader.Advance();
				}
			}
			return true;
		}

		private void ReportError(string expected, IToken token, int offset, ParserState state) {
			// One error per offset: the errors that follow from the first are not reported
			if (state.Context.LastErrorOffset == offset)
				return;
			state.Context.SetLastErrorOffset(offset);
			state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.ParseErrorExpectedToken, expected), token);
		}

		private void ReportExpected(IMatchCondition condition, ParserState state) {
			this.ReportError(DescribeCondition(condition, grammar), state.TokenReader.LookAheadToken, state.TokenReader.Offset, state);
		}

		#endregion

		#region Debugging

		private void CheckBreakpoint(Symbol symbol, ParserState state, bool isForCanMatch) {
			DebuggerState debugger = this.debugContext;
			if (debugger == null)
				return;

			foreach (IBreakpoint breakpoint in debugger.Breakpoints) {
				if (IsSymbol(breakpoint.Symbol, symbol)) {
					debugger.SetParserState(state);
					debugger.SetBreakForCanMatch(isForCanMatch);
					EventHandler<DebuggerBreakEventArgs> handler = this.Break;
					if (handler != null)
						handler(this, new DebuggerBreakEventArgs(debugger, breakpoint.Symbol));
					return;
				}
			}
		}

		private void EnterNonTerminal(NonTerminal nonTerminal, ParserState state) {
			DebuggerState debugger = this.debugContext;
			if (debugger == null)
				return;
			debugger.NonTerminalStack.Push(new DebuggableNonTerminalWrapper(nonTerminal));
			debugger.SetDepth(debugger.NonTerminalStack.Count);
			this.CheckBreakpoint(nonTerminal, state, false);
		}

		private void EnterTerm(EbnfTerm term) {
			DebuggerState debugger = this.debugContext;
			if (debugger != null)
				debugger.TermStack.Push(new DebuggableEbnfTermWrapper(term));
		}

		private static bool IsSymbol(IDebuggableSymbol debuggableSymbol, Symbol symbol) {
			DebuggableNonTerminalWrapper nonTerminal = debuggableSymbol as DebuggableNonTerminalWrapper;
			if (nonTerminal != null)
				return nonTerminal.GetNonTerminal() == symbol;

			IDebuggableTerminal terminal = debuggableSymbol as IDebuggableTerminal;
			Terminal otherTerminal = symbol as Terminal;
			if ((terminal != null) && (otherTerminal != null))
				return (terminal.Id == otherTerminal.Id) && (terminal.Key == otherTerminal.Key);
			return (debuggableSymbol is IDebuggableNonTerminal) && (symbol is NonTerminal) && (debuggableSymbol.Key == symbol.Key);
		}

		private void LeaveNonTerminal() {
			DebuggerState debugger = this.debugContext;
			if (debugger == null)
				return;
			if (debugger.NonTerminalStack.Count > 0)
				debugger.NonTerminalStack.Pop();
			debugger.SetDepth(debugger.NonTerminalStack.Count);
		}

		private void LeaveTerm() {
			DebuggerState debugger = this.debugContext;
			if ((debugger != null) && (debugger.TermStack.Count > 0))
				debugger.TermStack.Pop();
		}

		/// <summary>Lets the debugger stop when a grammar callback tests whether a symbol can match.</summary>
		/// <param name="symbol">The symbol.</param>
		/// <param name="state">The parser state.</param>
		internal void NotifyCanMatch(Symbol symbol, ParserState state) {
			this.CheckBreakpoint(symbol, state, true);
		}

		#endregion
	}
}
