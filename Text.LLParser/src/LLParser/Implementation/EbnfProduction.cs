using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a production: a pattern with the tree construction that makes its AST node.
	/// </summary>
	public class EbnfProduction : EbnfTerm {

		/// <summary>Initializes a new instance of the <see cref="EbnfProduction"/> class.</summary>
		/// <param name="patternExpression">The pattern.</param>
		/// <param name="treeConstructor">The tree construction, or <see langword="null"/> for the default one.</param>
		public EbnfProduction(EbnfTerm patternExpression, ITreeConstructionNode treeConstructor = null) {
			if (patternExpression == null)
				throw new ArgumentNullException("patternExpression");
			this.PatternExpression = patternExpression;
			this.TreeConstructor = treeConstructor;
			this.DefaultTreeConstructor = new DefaultTreeConstructionNode(this);
		}

		/// <summary>Gets the tree construction used when <see cref="TreeConstructor"/> is <see langword="null"/>.</summary>
		public ITreeConstructionNode DefaultTreeConstructor { get; private set; }

		/// <summary>Gets whether the production is the production of a non-terminal.</summary>
		public bool IsRoot { get; internal set; }

		/// <summary>Gets the non-terminal whose production this is; set when the grammar is compiled.</summary>
		public NonTerminal NonTerminal { get; internal set; }

		/// <summary>Gets the pattern.</summary>
		public EbnfTerm PatternExpression { get; private set; }

		/// <summary>Gets the tree construction, or <see langword="null"/>.</summary>
		public ITreeConstructionNode TreeConstructor { get; private set; }

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfProduction; }
		}

		/// <summary>Returns the nodes directly below this node: the pattern.</summary>
		/// <returns>The pattern.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			yield return this.PatternExpression;
		}
	}
}
