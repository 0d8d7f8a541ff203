using System.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

/// <summary>
/// Represents a <see cref="ITreeConstructionNode"/> for AST generation with a varying number of children.
/// </summary>
internal class NamedValueNode : TreeConstructionNodeBase
{
	
	private System.Collections.Generic.IEnumerable<ITreeConstructionNode> children;
	private string label;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="NamedValueNode"/> class.
	/// </summary>
	/// <param name="label">The label for the node.</param>
	/// <param name="children">The child tree construction nodes.</param>
	public NamedValueNode(string label, params ITreeConstructionNode[] children) {
		this.label = label;
		this.children = children;
	}
	
	/// <summary>
	/// Gets a collection of <see cref="ITreeConstructionNode"/> objects.
	/// </summary>
	public override System.Collections.Generic.IEnumerable<ITreeConstructionNode> Children {
		get { return this.children; }
	}
	
	/// <summary>
	/// Creates an AST node from the subtree.
	/// </summary>
	/// <param name="matches">A collection of <see cref="IAstNodeMatch"/> objects that may contain AST nodes.</param>
	/// <returns>
	/// The resulting <see cref="IAstNode"/>.
	/// </returns>
	public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
		IAstNode result = null;
		bool first = false;
		
		// Attempt to generate a labeled AST node when there is more than one child node or a list child
		if (matches != null) {
			if (this.children != null) {
				foreach (ITreeConstructionNode child in this.children) {
					if (child == null) continue;
					IAstNode astNode = child.CreateNode(matches);
					if (astNode == null) continue;
					
					// Skip empty lists
					if ((child.IsList) && (!astNode.HasChildren)) continue;
					
					if ((result == null) && (!child.IsList)) {
						// The first single node is used as is
						result = astNode;
						continue;
					}
					
					if (!first) {
						// Wrap the existing node in a new node...
						IAstNode firstNode = result;
						result = new DefaultAstNode(){EndOffset = matches.EndOffset, StartOffset = matches.StartOffset, Value = this.label};
						first = true;
						if (firstNode != null) result.Children.Add(firstNode);
					}
					
					// If the node is a list node...
					if (child.IsList) {
						// Inject nodes instead of adding the list node
						foreach (IAstNode subchild in astNode.Children)
							result.Children.Add(subchild);
					}
					else result.Children.Add(astNode);
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Gets the EBNF text that represents the current node.
	/// </summary>
	/// <returns>
	/// The EBNF text that represents the current node.
	/// </returns>
	public override string ToEbnfString() {
		StringBuilder sb = new StringBuilder();
		sb.Append(this.label);
		sb.Append(DesignResources.GetString("ASTVaryingTreeConstructionNodeEBNFSuffix"));
		if (this.children != null) {
			bool first = true;
			// Display element children
			foreach (ITreeConstructionNode child in this.children) {
				if (first) first = false;
				else sb.Append(DesignResources.GetString("ASTCompoundTreeConstructionNodeEBNFSeparator"));
				if (child != null)
					sb.Append(child.ToEbnfString());
			}
		}
		sb.Append(DesignResources.GetString("ASTVaryingTreeConstructionNodeEBNFPrefix"));
		return sb.ToString();
	}
	
}
