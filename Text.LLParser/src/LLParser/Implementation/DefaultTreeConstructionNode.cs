using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// The tree construction of a production that has none: one match is passed on as is, several become the
	/// children of a node whose value is the non-terminal's key.
	/// </summary>
	internal class DefaultTreeConstructionNode : TreeConstructionNodeBase {

		private readonly EbnfProduction production;

		/// <summary>Initializes a new instance of the <see cref="DefaultTreeConstructionNode"/> class.</summary>
		/// <param name="production">The production.</param>
		public DefaultTreeConstructionNode(EbnfProduction production) {
			this.production = production;
		}

		/// <summary>Creates the node.</summary>
		/// <param name="matches">The matches.</param>
		/// <returns>The node, or <see langword="null"/> when there is no match.</returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if ((matches == null) || (matches.Count == 0))
				return null;
			if (matches.Count == 1)
				return matches[0].Node;

			IAstNode node = new DefaultAstNode() {
				StartOffset = matches.StartOffset,
				EndOffset = matches.EndOffset,
				Value = (production.NonTerminal != null ? production.NonTerminal.Key : null)
			};
			foreach (IAstNodeMatch match in matches) {
				if (match.Node != null)
					node.Children.Add(match.Node);
			}
			return node;
		}

		/// <summary>Returns the EBNF text: the default construction has none.</summary>
		/// <returns>An empty string.</returns>
		public override string ToEbnfString() {
			return string.Empty;
		}
	}
}
