/*
 * Builds a node by taking the first match whose label equals the configured label and whose node
 * has children, then copying that node's offsets and children under a new node carrying the
 * configured value. Returns null when matches are null or none qualify.
 */
using System;

using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class NamedNodeBuilder : TreeConstructionNodeBase {

	private string label, value;

	/// <summary>
	/// Initializes a new instance of the <see cref="NamedNodeBuilder" /> class.
	/// </summary>
	public NamedNodeBuilder(string value, string label) {
		// Only the label is checked; a null value is accepted.
		if (string.IsNullOrEmpty(label)) throw new ArgumentNullException("label");
		this.value = value;
		this.label = label;
	}
	
	public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
		if (matches != null) {
			foreach (IAstNodeMatch match in matches) {
				if (match.Label == label) {
					// A match with a null node or no children is skipped, and the search moves on.
					if ((match.Node != null) && (match.Node.Children.Count > 0)) {
						IAstNode node = new DefaultAstNode() {
							EndOffset = match.Node.EndOffset,
							StartOffset = match.Node.StartOffset,
							Value = this.value
						};

						foreach (IAstNode child in match.Node.Children) {
							node.Children.Add(child);
						}

						return node;
					}
				}
			}
		}
		return null;
	}

	public override string ToEbnfString() {
		// For example, value "Expr" with label "e" gives "Expr:{e}".
		return this.value + ":{" + this.label + "}";
	}

}
