using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for the terms of an EBNF expression.
	/// </summary>
	/// <remarks>
	/// Terms combine with <c>+</c> (concatenation) and <c>|</c> (alternation); a term object belongs to one place
	/// in the grammar only.
	/// </remarks>
	public abstract class EbnfTerm : IGrammarNode {

		private TextPositionRange ebnfPositionRange;

		/// <summary>Gets or sets the callback that alone decides whether the term can match.</summary>
		public ParserCanMatchCallback CanMatchCallback { get; set; }

		/// <summary>Gets or sets the callback run after the term matched.</summary>
		public Action<IParserState> CompleteCallback { get; set; }

		/// <summary>Gets the range of the term in the grammar's EBNF text.</summary>
		public TextPositionRange EbnfPositionRange {
			get { return ebnfPositionRange; }
		}

		/// <summary>Gets or sets the handler called when the term cannot match where it is required.</summary>
		public Func<IParserState, IParserErrorResult> ErrorHandler { get; set; }

		/// <summary>Gets the grammar the term was compiled in.</summary>
		public Grammar Grammar { get; internal set; }

		/// <summary>Gets or sets the label of the match.</summary>
		public string Label { get; set; }

		/// <summary>Gets the look-ahead condition; set when the grammar is compiled.</summary>
		public IMatchCondition MatchCondition {
			get { return this.Condition; }
		}

		/// <summary>Gets the kind of the term.</summary>
		public abstract NodeKind Type { get; }

		internal TerminalMatchCondition Condition { get; set; }

		internal TerminalMatchCondition Follow { get; set; }

		internal bool IsNullable { get; set; }

		/// <summary>Sets the label and returns the term.</summary>
		/// <param name="label">The label.</param>
		/// <returns>This term.</returns>
		public EbnfTerm this[string label] {
			get {
				this.Label = label;
				return this;
			}
		}

		/// <summary>Sets the callback that decides whether the term can match and returns the term.</summary>
		/// <param name="callback">The callback.</param>
		/// <returns>This term.</returns>
		public EbnfTerm When(ParserCanMatchCallback callback) {
			this.CanMatchCallback = callback;
			return this;
		}

		/// <summary>Sets the callback run after the term matched and returns the term.</summary>
		/// <param name="callback">The callback.</param>
		/// <returns>This term.</returns>
		public EbnfTerm OnComplete(Action<IParserState> callback) {
			this.CompleteCallback = callback;
			return this;
		}

		/// <summary>Sets the handler called when the term cannot match and returns the term.</summary>
		/// <param name="handler">The handler.</param>
		/// <returns>This term.</returns>
		public EbnfTerm OnError(Func<IParserState, IParserErrorResult> handler) {
			this.ErrorHandler = handler;
			return this;
		}

		/// <summary>Returns a term that matches this term zero or more times.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier ZeroOrMore() {
			return new EbnfQuantifier(this, 0, null);
		}

		/// <summary>Returns a term that matches this term one or more times.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier OneOrMore() {
			return new EbnfQuantifier(this, 1, null);
		}

		/// <summary>Returns a term that matches this term zero times or once.</summary>
		/// <returns>The quantifier.</returns>
		public EbnfQuantifier Optional() {
			return new EbnfQuantifier(this, 0, 1);
		}

		/// <summary>Returns a production that matches this term.</summary>
		/// <param name="treeConstructor">The tree construction, or <see langword="null"/> for the default one.</param>
		/// <returns>The production.</returns>
		public EbnfProduction ToProduction(ITreeConstructionNode treeConstructor = null) {
			EbnfProduction production = this as EbnfProduction;
			if ((production != null) && (treeConstructor == null))
				return production;
			return new EbnfProduction(this, treeConstructor);
		}

		/// <summary>Returns the concatenation of two terms.</summary>
		public static EbnfConcatenation operator +(EbnfTerm left, EbnfTerm right) {
			EbnfConcatenation result = new EbnfConcatenation();
			AddFlattened(result.Terms, left);
			AddFlattened(result.Terms, right);
			return result;
		}

		/// <summary>Returns the alternation of two terms.</summary>
		public static EbnfAlternation operator |(EbnfTerm left, EbnfTerm right) {
			EbnfAlternation result = new EbnfAlternation();
			foreach (EbnfTerm term in new EbnfTerm[] { left, right }) {
				EbnfAlternation alternation = term as EbnfAlternation;
				if ((alternation != null) && (alternation.Label == null) && (alternation.CanMatchCallback == null) && (alternation.CompleteCallback == null) && (alternation.ErrorHandler == null)) {
					foreach (EbnfProduction production in alternation.Productions)
						result.Productions.Add(production);
				}
				else if (term != null)
					result.Productions.Add(term.ToProduction());
			}
			return result;
		}

		private static void AddFlattened(IList<EbnfTerm> terms, EbnfTerm term) {
			EbnfConcatenation concatenation = term as EbnfConcatenation;
			if ((concatenation != null) && (concatenation.Label == null) && (concatenation.CanMatchCallback == null) && (concatenation.CompleteCallback == null) && (concatenation.ErrorHandler == null)) {
				foreach (EbnfTerm child in concatenation.Terms)
					terms.Add(child);
			}
			else if (term != null)
				terms.Add(term);
		}

		/// <summary>Returns whether the node may be reached more than once in a walk: a term may not.</summary>
		/// <returns><see langword="false"/>.</returns>
		public bool CanRevisit() {
			return false;
		}

		/// <summary>Returns the kind of the node.</summary>
		/// <returns>The kind.</returns>
		public NodeKind GetNodeKind() {
			return this.Type;
		}

		/// <summary>Returns the nodes directly below this node.</summary>
		/// <returns>The nodes.</returns>
		public abstract IEnumerable<IGrammarNode> GetSubproductions();

		/// <summary>Sets the range of the term in the grammar's EBNF text.</summary>
		/// <param name="range">The range.</param>
		public void SetEbnfRange(TextPositionRange range) {
			this.ebnfPositionRange = range;
		}

		/// <summary>Returns the EBNF text of the term.</summary>
		/// <returns>The EBNF text.</returns>
		public override string ToString() {
			return new EbnfRepresentation(this).ToString();
		}
	}
}
