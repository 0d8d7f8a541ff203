using System;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A tree construction that gives the node of the first match with a label.
	/// </summary>
	internal class LabelTreeConstructionNode : TreeConstructionNodeBase {

		private readonly string label;

		public LabelTreeConstructionNode(string label) {
			if (string.IsNullOrEmpty(label))
				throw new ArgumentNullException("label");
			this.label = label;
		}

		/// <summary>Creates the node.</summary>
		/// <param name="matches">The matches.</param>
		/// <returns>The node, or <see langword="null"/> when no match has the label.</returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if (matches != null) {
				foreach (IAstNodeMatch match in matches) {
					if (match.Label == label)
						return match.Node;
				}
			}
			return null;
		}

		/// <summary>Returns the EBNF text: the label.</summary>
		/// <returns>The EBNF text.</returns>
		public override string ToEbnfString() {
			return label;
		}
	}
}
