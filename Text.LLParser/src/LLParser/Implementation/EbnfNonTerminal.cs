using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a non-terminal in an EBNF expression.
	/// </summary>
	public class EbnfNonTerminal : EbnfSymbol {

		/// <summary>Initializes a new instance of the <see cref="EbnfNonTerminal"/> class.</summary>
		/// <param name="nonTerminal">The non-terminal.</param>
		public EbnfNonTerminal(NonTerminal nonTerminal) {
			if (nonTerminal == null)
				throw new ArgumentNullException("nonTerminal");
			this.NonTerminal = nonTerminal;
		}

		/// <summary>Gets the non-terminal.</summary>
		public NonTerminal NonTerminal { get; private set; }

		/// <summary>Gets the symbol.</summary>
		public override Symbol Symbol {
			get { return this.NonTerminal; }
		}

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfNonTerminal; }
		}

		/// <summary>Returns the nodes directly below this node: the non-terminal.</summary>
		/// <returns>The non-terminal.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			yield return this.NonTerminal;
		}
	}
}
