using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

/// <summary>
/// Represents a <see cref="ITreeConstructionNode"/> for AST generation from a label.
/// </summary>
/// <remarks>
/// This class looks for a <see cref="IAstNodeMatch"/> with an <b>Label</b> property that
/// matches the current instance's <b>Label</b> property, and creates an AST node from that match.
/// </remarks>
internal class LabelMatchNode : TreeConstructionNodeBase
{
	
	private string label;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="LabelMatchNode"/> class.
	/// </summary>
	/// <param name="label">The label name.</param>
	public LabelMatchNode(string label) {
		if (String.IsNullOrEmpty(label)) throw new ArgumentNullException("label");
		
		this.label = label;
	}
	
	/// <summary>
	/// Creates an AST node from the subtree.
	/// </summary>
	/// <param name="matches">A collection of <see cref="IAstNodeMatch"/> objects that may contain AST nodes.</param>
	/// <returns>
	/// The resulting <see cref="IAstNode"/>.
	/// </returns>
	public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
		if (matches != null) {
			foreach (IAstNodeMatch match in matches) {
				if (match.Label == this.label) {
					if ((match.Node.HasChildren) && (match.Node.Children.Count > 0))
						return match.Node.Children[0];
					break;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Gets the EBNF text that represents the current node.
	/// </summary>
	/// <returns>
	/// The EBNF text that represents the current node.
	/// </returns>
	public override string ToEbnfString() {
		return DesignResources.GetString("ASTLabelTreeConstructionNodeEBNFPrefix") + this.label + DesignResources.GetString("ASTLabelTreeConstructionNodeEBNFSuffix");
	}
	
}
