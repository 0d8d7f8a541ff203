using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a terminal: a token id, or a callback that decides whether the next token matches.
	/// </summary>
	public class Terminal : Symbol {

		/// <summary>Initializes a new instance of the <see cref="Terminal"/> class for a token id.</summary>
		/// <param name="id">The token id.</param>
		/// <param name="key">The key.</param>
		public Terminal(int id, string key) : base(key) {
			this.Id = id;
		}

		/// <summary>Initializes a new instance of the <see cref="Terminal"/> class matched by a callback.</summary>
		/// <param name="key">The key.</param>
		/// <param name="canMatchCallback">The callback that decides whether the next token matches.</param>
		public Terminal(string key, ParserCanMatchCallback canMatchCallback) : base(key) {
			this.CanMatchCallback = canMatchCallback;
		}

		/// <summary>Gets the token id, or <see langword="null"/> when a callback decides.</summary>
		public int? Id { get; private set; }

		/// <summary>Returns the kind of the node.</summary>
		/// <returns><see cref="NodeKind.Terminal"/>.</returns>
		public override NodeKind GetNodeKind() {
			return NodeKind.Terminal;
		}

		/// <summary>Returns the nodes directly below this node: none.</summary>
		/// <returns>An empty sequence.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			return new IGrammarNode[0];
		}

		/// <summary>Returns a new EBNF term that refers to the terminal.</summary>
		/// <returns>The term.</returns>
		public override EbnfSymbol ToTerm() {
			return new EbnfTerminal(this);
		}
	}
}
