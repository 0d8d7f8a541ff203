using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a choice between productions; the first whose look-ahead matches is taken.
	/// </summary>
	public class EbnfAlternation : EbnfTerm {

		private readonly List<EbnfProduction> productions = new List<EbnfProduction>();

		/// <summary>Initializes a new instance of the <see cref="EbnfAlternation"/> class.</summary>
		/// <param name="productions">The productions.</param>
		public EbnfAlternation(params EbnfProduction[] productions) {
			if (productions != null)
				this.productions.AddRange(productions);
		}

		/// <summary>Gets the productions.</summary>
		public IList<EbnfProduction> Productions {
			get { return productions; }
		}

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfAlternation; }
		}

		/// <summary>Returns the nodes directly below this node: the productions.</summary>
		/// <returns>The productions.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			return productions;
		}
	}
}
