using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a non-terminal, defined by its production.
	/// </summary>
	public class NonTerminal : Symbol {

		private EbnfProduction production;

		/// <summary>Initializes a new instance of the <see cref="NonTerminal"/> class.</summary>
		/// <param name="key">The key.</param>
		public NonTerminal(string key) : base(key) {
		}

		/// <summary>Gets or sets the callback run after the non-terminal matched; its node is then the last match.</summary>
		public Action<IParserState> CompleteCallback { get; set; }

		/// <summary>Gets or sets the handler called when a term of the production cannot match.</summary>
		public Func<IParserState, IParserErrorResult> ErrorHandler { get; set; }

		/// <summary>Gets or sets the production.</summary>
		public EbnfProduction Production {
			get { return production; }
			set {
				if (production != null)
					production.IsRoot = false;
				production = value;
				if (production != null)
					production.IsRoot = true;
			}
		}

		/// <summary>Returns the kind of the node.</summary>
		/// <returns><see cref="NodeKind.NonTerminal"/>.</returns>
		public override NodeKind GetNodeKind() {
			return NodeKind.NonTerminal;
		}

		/// <summary>Returns the nodes directly below this node: the production.</summary>
		/// <returns>The production, if any.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			if (production != null)
				yield return production;
		}

		/// <summary>Returns a new EBNF term that refers to the non-terminal.</summary>
		/// <returns>The term.</returns>
		public override EbnfSymbol ToTerm() {
			return new EbnfNonTerminal(this);
		}
	}
}
