using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A tree construction that gives a node with a fixed value, spanning the matches.
	/// </summary>
	internal class ValueTreeConstructionNode : TreeConstructionNodeBase {

		private readonly string value;

		public ValueTreeConstructionNode(string value) {
			this.value = value;
		}

		/// <summary>Creates the node.</summary>
		/// <param name="matches">The matches.</param>
		/// <returns>The node.</returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if (matches == null)
				return null;
			return new DefaultAstNode() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset, Value = value };
		}

		/// <summary>Returns the EBNF text: the quoted value.</summary>
		/// <returns>The EBNF text.</returns>
		public override string ToEbnfString() {
			return "\"" + value + "\"";
		}
	}
}
