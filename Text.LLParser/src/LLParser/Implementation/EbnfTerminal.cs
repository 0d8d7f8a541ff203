using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a terminal in an EBNF expression.
	/// </summary>
	public class EbnfTerminal : EbnfSymbol {

		/// <summary>Initializes a new instance of the <see cref="EbnfTerminal"/> class.</summary>
		/// <param name="terminal">The terminal.</param>
		public EbnfTerminal(Terminal terminal) {
			if (terminal == null)
				throw new ArgumentNullException("terminal");
			this.Terminal = terminal;
		}

		/// <summary>Gets the symbol.</summary>
		public override Symbol Symbol {
			get { return this.Terminal; }
		}

		/// <summary>Gets the terminal.</summary>
		public Terminal Terminal { get; private set; }

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfTerminal; }
		}

		/// <summary>Returns the nodes directly below this node: the terminal.</summary>
		/// <returns>The terminal.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			yield return this.Terminal;
		}
	}
}
