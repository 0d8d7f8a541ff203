using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a sequence of terms that match one after the other.
	/// </summary>
	public class EbnfConcatenation : EbnfTerm {

		private readonly List<EbnfTerm> terms = new List<EbnfTerm>();

		/// <summary>Initializes a new instance of the <see cref="EbnfConcatenation"/> class.</summary>
		/// <param name="terms">The terms.</param>
		public EbnfConcatenation(params EbnfTerm[] terms) {
			if (terms != null)
				this.terms.AddRange(terms);
		}

		/// <summary>Gets the terms.</summary>
		public IList<EbnfTerm> Terms {
			get { return terms; }
		}

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfConcatenation; }
		}

		/// <summary>Returns the nodes directly below this node: the terms.</summary>
		/// <returns>The terms.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			return terms;
		}
	}
}
