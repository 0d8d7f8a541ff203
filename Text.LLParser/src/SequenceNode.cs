using System;
using System.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

/// <summary>
/// Represents a collection of <see cref="ITreeConstructionNode"/> for AST generation.
/// </summary>
internal class SequenceNode : TreeConstructionNodeBase
{
	
	private System.Collections.Generic.IEnumerable<ITreeConstructionNode> children;
	private ITreeConstructionNode element;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SequenceNode"/> class.
	/// </summary>
	/// <param name="element">The primary <see cref="ITreeConstructionNode"/>.</param>
	/// <param name="epsilonChildren">A collection of <see cref="ITreeConstructionNode"/> when present in the <see cref="IAstNodeMatch"/> collection.</param>
	public SequenceNode(ITreeConstructionNode element, params ITreeConstructionNode[] epsilonChildren) {
		if (element == null) throw new ArgumentNullException("element");
		
		this.element = element;
		this.children = epsilonChildren;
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
		
		// Attempt to generate a wrapped AST node when there is more than one child node or a list child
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
						IAstNode elementNode = this.element.CreateNode(matches);
						result = new DefaultAstNode(){EndOffset = matches.EndOffset, StartOffset = matches.StartOffset, Value = (elementNode != null ? elementNode.Value : null)};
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
		sb.Append(DesignResources.GetString("ASTEpsilonTreeConstructionNodeEBNFPrefix"));
		sb.Append(this.element.ToEbnfString());
		sb.Append(DesignResources.GetString("ASTEpsilonTreeConstructionNodeEBNFSuffix"));
		if (this.children != null) {
			bool first = true;

			// Display epsilon children
			foreach (ITreeConstructionNode child in this.children) {
				if (first) first = false;
				else sb.Append(DesignResources.GetString("ASTCompoundTreeConstructionNodeEBNFSeparator"));
				if (child != null)
					sb.Append(child.ToEbnfString());
			}
		}
		sb.Append(DesignResources.GetString("ASTEpsilonTreeConstructionNodeEBNFEnd"));
		return sb.ToString();
	}
	
}
