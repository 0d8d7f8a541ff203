using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for the symbols of a grammar: terminals and non-terminals.
	/// </summary>
	public abstract class Symbol : IGrammarNode {

		private TextPositionRange ebnfPositionRange;

		/// <summary>Initializes a new instance of the <see cref="Symbol"/> class.</summary>
		/// <param name="key">The key.</param>
		protected Symbol(string key) {
			this.Key = key;
		}

		/// <summary>Gets or sets the callback that alone decides whether the symbol can match.</summary>
		public ParserCanMatchCallback CanMatchCallback { get; set; }

		/// <summary>Gets the range of the symbol in the grammar's EBNF text.</summary>
		public TextPositionRange EbnfPositionRange {
			get { return ebnfPositionRange; }
		}

		/// <summary>Gets or sets the name used for the symbol in error messages.</summary>
		public string ErrorAlias { get; set; }

		/// <summary>Gets the grammar the symbol was compiled in.</summary>
		public Grammar Grammar { get; internal set; }

		/// <summary>Gets the key.</summary>
		public string Key { get; private set; }

		/// <summary>Gets the look-ahead condition; set when the grammar is compiled.</summary>
		public IMatchCondition MatchCondition {
			get { return this.Condition; }
		}

		internal TerminalMatchCondition Condition { get; set; }

		internal TerminalMatchCondition Follow { get; set; }

		internal bool IsNullable { get; set; }

		/// <summary>Returns whether the symbol can match at the parser's look-ahead.</summary>
		/// <param name="state">The parser state.</param>
		/// <returns>Whether the symbol can match.</returns>
		public bool CanMatch(IParserState state) {
			if (state == null)
				throw new ArgumentNullException("state");

			ParserState parserState = state as ParserState;
			if (parserState != null)
				parserState.Interpreter.NotifyCanMatch(this, parserState);

			if (this.Condition != null)
				return this.Condition.MatchesState(state);
			if (this.CanMatchCallback != null)
				return this.CanMatchCallback(state);
			return false;
		}

		/// <summary>Returns an EBNF term for the symbol with a label.</summary>
		/// <param name="label">The label.</param>
		/// <returns>The term.</returns>
		public EbnfTerm this[string label] {
			get { return this.ToTerm()[label]; }
		}

		/// <summary>Returns a new EBNF term that refers to the symbol.</summary>
		/// <returns>The term.</returns>
		public abstract EbnfSymbol ToTerm();

		/// <summary>Returns a term that matches the symbol zero or more times.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier ZeroOrMore() {
			return this.ToTerm().ZeroOrMore();
		}

		/// <summary>Returns a term that matches the symbol one or more times.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier OneOrMore() {
			return this.ToTerm().OneOrMore();
		}

		/// <summary>Returns a term that matches the symbol zero times or once.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier Optional() {
			return this.ToTerm().Optional();
		}

		/// <summary>Returns a production that matches the symbol.</summary>
		/// <param name="treeConstructor">The tree construction, or <see langword="null"/>.</param>
		/// <returns>The production.</returns>
		public EbnfProduction ToProduction(ITreeConstructionNode treeConstructor = null) {
			return this.ToTerm().ToProduction(treeConstructor);
		}

		/// <summary>Returns a term for the symbol.</summary>
		/// <param name="symbol">The symbol.</param>
		public static implicit operator EbnfTerm(Symbol symbol) {
			return (symbol != null ? symbol.ToTerm() : null);
		}

		/// <summary>Returns the concatenation of two symbols.</summary>
		public static EbnfConcatenation operator +(Symbol left, Symbol right) {
			return (EbnfTerm)left + (EbnfTerm)right;
		}

		/// <summary>Returns the alternation of two symbols.</summary>
		public static EbnfAlternation operator |(Symbol left, Symbol right) {
			return (EbnfTerm)left | (EbnfTerm)right;
		}

		/// <summary>Returns whether the node may be reached more than once in a walk: symbols may.</summary>
		/// <returns><see langword="true"/>.</returns>
		public bool CanRevisit() {
			return true;
		}

		/// <summary>Returns the kind of the node.</summary>
		/// <returns>The kind.</returns>
		public abstract NodeKind GetNodeKind();

		/// <summary>Returns the nodes directly below this node.</summary>
		/// <returns>The nodes.</returns>
		public abstract IEnumerable<IGrammarNode> GetSubproductions();

		/// <summary>Sets the range of the symbol in the grammar's EBNF text.</summary>
		/// <param name="range">The range.</param>
		public void SetEbnfRange(TextPositionRange range) {
			this.ebnfPositionRange = range;
		}

		/// <summary>Returns the key.</summary>
		/// <returns>The key.</returns>
		public override string ToString() {
			return this.Key;
		}
	}
}
