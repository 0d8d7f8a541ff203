using System;
using System.Collections.Generic;

using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

class DebuggerState : InfiniteLifetimeObjectBase, IDebuggerState {
	int depth;

	ParserInterpreter parserInterpreter;

	List<IBreakpoint> breakpoints = new List<IBreakpoint>();
	EbnfRepresentation ebnfRepresentation;

	IParserState parserState;
	bool isBreakForCanMatch;

	IList<IDebuggableNonTerminal> nonTerminals;
	Stack<IDebuggableNonTerminal> nonTerminalStack;
	IList<IDebuggableTerminal> terminals;
	Stack<IDebuggableEbnfTerm> termStack;

	/// <summary>
	/// Initializes a new instance of the <see cref="DebuggerState"/> class.
	/// </summary>
	/// <param name="parser">The parser.</param>
	/// <exception cref="ArgumentNullException"><paramref name="parser"/> is <see langword="null"/></exception>
	public DebuggerState(ILLParser parser) {
		if (parser == null)
			throw new ArgumentNullException("parser");
		
		var grammar = parser.Grammar as Grammar;

		SetNonTerminals(grammar.CompiledData.GetNonTerminals());
		SetTerminals(grammar.CompiledData.GetAllTerminals());

		SetNonTerminalStack(new Stack<IDebuggableNonTerminal>());
		SetTermStack(new Stack<IDebuggableEbnfTerm>());

		this.SetParserInterpreter(grammar.CompiledData.GetDebuggingData().GetParserInterpreter());

		this.SetEbnfRepresentation(new EbnfRepresentation(grammar));

		foreach (IGrammarNode node in this.GetEbnfRepresentation().Keys)
			node.SetEbnfRange(this.GetEbnfRepresentation()[node]);
	}

	/// <summary>Returns the depth.</summary>
	/// <returns>The depth.</returns>
	internal int GetDepth() { return depth; }
	/// <summary>Sets the depth.</summary>
	/// <param name="value">The new depth.</param>
	internal void SetDepth(int value) { depth = value; }

	/// <summary>Returns the parser interpreter.</summary>
	/// <returns>The parser interpreter.</returns>
	internal ParserInterpreter GetParserInterpreter() { return parserInterpreter; }
	
	/// <summary>Sets the parser interpreter.</summary>
	/// <param name="value">The new parser interpreter.</param>
	void SetParserInterpreter(ParserInterpreter value) { parserInterpreter = value; }

	#region Symbol Loops

	void SetNonTerminals(IEnumerable<NonTerminal> nonTerminals) {
		List<IDebuggableNonTerminal> newNonTerminals = new List<IDebuggableNonTerminal>();

		foreach (NonTerminal nonTerminal in nonTerminals)
			newNonTerminals.Add(new DebuggableNonTerminalWrapper(nonTerminal));

		SetNonTerminals(newNonTerminals.AsReadOnly());
	}

	void SetTerminals(IEnumerable<Terminal> terms) {
		List<IDebuggableTerminal> newTerms = new List<IDebuggableTerminal>();

		foreach (Terminal term in terms)
			newTerms.Add(new DebuggableTerminal(term));

		SetTerminals(newTerms.AsReadOnly());
	}

	#endregion

	/// <summary>Returns the EBNF representation.</summary>
	/// <returns>The EBNF representation.</returns>
	EbnfRepresentation GetEbnfRepresentation() { return ebnfRepresentation; }
	
	/// <summary>Sets the EBNF representation.</summary>
	/// <param name="value">The new EBNF representation.</param>
	void SetEbnfRepresentation(EbnfRepresentation value) { ebnfRepresentation = value; }

	/// <summary>Returns the parser state.</summary>
	/// <returns>The parser state.</returns>
	internal IParserState GetParserState() { return parserState; }
	
	/// <summary>Sets the parser state.</summary>
	/// <param name="value">The new parser state.</param>
	internal void SetParserState(IParserState value) { parserState = value; }

	/// <summary>Resets the state.</summary>
	void Reset() {
		NonTerminalStack.Clear();
		TermStack.Clear();
	}

	/// <summary>Attaches the state.</summary>
	internal void Continue() {
		this.Reset();
		GetParserInterpreter().AttachDebugContext(this);
	}

	/// <summary>Detaches the state.</summary>
	internal void Step() {
		GetParserInterpreter().Reset();
		this.Reset();
	}
	
	/// <summary>Adds a breakpoint on a specified symbol.</summary>
	/// <param name="symbol">The symbol.</param>
	/// <exception cref="ArgumentNullException"><paramref name="symbol"/> is <see langword="null"/></exception>
	public void AddBreakpoint(IDebuggableSymbol symbol) {
		if (symbol == null)
			throw new ArgumentNullException("symbol");

		breakpoints.Add(new Breakpoint(symbol));
	}

	/// <summary>Gets a <see cref="IList{T}"/> of breakpoints.</summary>
	/// <value>
	/// A <see cref="IList{T}"/> of breakpoints.
	/// </value>
	public IList<IBreakpoint> Breakpoints {
		get { return breakpoints; }
	}

	/// <summary>Gets a string representing the scanner rules.</summary>
	/// <value>
	/// A string representing the scanner rules.
	/// </value>
	public string Ebnf {
		get { return GetEbnfRepresentation().ToString(); }
	}

	/// <summary>Gets a value indicating whether the can match test prompted the break.</summary>
	/// <value>
	/// <see langword="True" /> if the can match test prompted the break; otherwise, <see langword="false" />.
	/// </value>
	public bool IsBreakForCanMatch {
		get { return isBreakForCanMatch; }
	}

	/// <summary>Sets the value indicating whether the can match test prompted the break.</summary>
	/// <param name="value">
	/// <see langword="True" /> if the can match test prompted the break; otherwise, <see langword="false" />.
	/// </param>
	internal void SetBreakForCanMatch(bool value) { isBreakForCanMatch = value; }

	/// <summary>Gets a <see cref="IList{T}"/> of matches.</summary>
	/// <value>
	/// A <see cref="IList{T}"/> of matches.
	/// </value>
	public IList<IDebuggableAstNodeMatch> Matches {
		get {
			List<IDebuggableAstNodeMatch> result = new List<IDebuggableAstNodeMatch>();
			if (GetParserState() != null)
				foreach (IAstNodeMatch match in GetParserState().AstNodeBuilder.Matches)
					result.Add(new DebuggableAstNodeMatch(match));
			return result;
		}
	}

	/// <summary>Gets a <see cref="IList{T}"/> of non-terminals.</summary>
	/// <value>
	/// A <see cref="IList{T}"/> of non-terminals.
	/// </value>
	public IList<IDebuggableNonTerminal> NonTerminals {
		get { return nonTerminals; }
	}
	
	/// <summary>Sets the non terminals.</summary>
	/// <param name="value">The non terminals.</param>
	void SetNonTerminals(IList<IDebuggableNonTerminal> value) { nonTerminals = value; }

	/// <summary>Gets a <see cref="Stack{T}"/> of non terminals.</summary>
	/// <value>
	/// A <see cref="Stack{T}"/> of non terminals.
	/// </value>
	public Stack<IDebuggableNonTerminal> NonTerminalStack {
		get { return nonTerminalStack; }
	}

	/// <summary>Sets the non terminal stack.</summary>
	/// <param name="value">The non terminal stack.</param>
	void SetNonTerminalStack(Stack<IDebuggableNonTerminal> value) { nonTerminalStack = value; }

	/// <summary>Gets a <see cref="IEnumerable{T}"/> of parse errors.</summary>
	/// <value>
	/// A <see cref="IEnumerable{T}"/> of parse errors.
	/// </value>
	public IEnumerable<IParseError> ParseErrors {
		get {
			if (GetParserState() != null) {
				List<IParseError> result = new List<IParseError>();
				foreach (IParseError error in GetParserState().ParseErrors)
					result.Add(new DebuggableParseError(error));
				return result;
			}
			return null;
		}
	}

	/// <summary>Removes the breakpoints from a specified symbol.</summary>
	/// <param name="symbol">The symbol.</param>
	/// <exception cref="ArgumentNullException"><paramref name="symbol"/> is <see langword="null"/></exception>
	public void RemoveBreakpoint(IDebuggableSymbol symbol) {
		if (symbol == null)
			throw new ArgumentNullException("symbol");

		for (int index = breakpoints.Count - 1; index >= 0; index--) {
			if (breakpoints[index].Symbol == symbol) {
				breakpoints.RemoveAt(index);
			}
		}
	}

	/// <summary>Gets the root node.</summary>
	/// <value>
	/// The root node.
	/// </value>
	public IDebuggableAstNode RootNode {
		get {
			if (GetParserState() != null) {
				var root = GetParserState().AstNodeBuilder.RootNode;
				if (root != null)
					return new DebuggableAstNode(root);
			}
			return null;
		}
	}

	/// <summary>Gets a <see cref="IList{T}"/> of terminals.</summary>
	/// <value>
	/// A <see cref="IList{T}"/> of terminals.
	/// </value>
	public IList<IDebuggableTerminal> Terminals {
		get { return terminals; }
	}

	/// <summary>Sets the terminals.</summary>
	/// <param name="value">The terminals.</param>
	void SetTerminals(IList<IDebuggableTerminal> value) { terminals = value; }

	/// <summary>Gets a <see cref="Stack{T}"/> of terms.</summary>
	/// <value>
	/// A <see cref="Stack{T}"/> of terms.
	/// </value>
	public Stack<IDebuggableEbnfTerm> TermStack {
		get { return termStack; }
	}
	
	/// <summary>Sets the term stack.</summary>
	/// <param name="value">The term stack.</param>
	void SetTermStack(Stack<IDebuggableEbnfTerm> value) { termStack = value; }

	/// <summary>Gets the token reader.</summary>
	/// <value>
	/// The token reader.
	/// </value>
	public ITokenReader TokenReader {
		get {
			if (GetParserState() != null)
				return new DebuggableTokenReader(GetParserState().TokenReader);
			return null;
		}
	}
}
