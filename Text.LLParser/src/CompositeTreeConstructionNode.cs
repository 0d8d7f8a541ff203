using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

class CompositeTreeConstructionNode : TreeConstructionNodeBase {
	/// <summary>Returns the node children if any.</summary>
	/// <returns>The node's children if any.</returns>
	public override IEnumerable<ITreeConstructionNode> Children {
		get { return children; }
	}

	IEnumerable<ITreeConstructionNode> children;
	ITreeConstructionNode self;

	public CompositeTreeConstructionNode(ITreeConstructionNode self, params ITreeConstructionNode[] children) {
		this.self = self;
		this.children = children;
	}

	/// <summary>Creates a new node using a specified <see cref="IAstNodeMatchCollection"/> instance.</summary>
	/// <param name="matches">The <see cref="IAstNodeMatchCollection"/> instance containing matches.</param>
	/// <returns>The new node.</returns>
	public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
		if (matches != null) {
			IAstNode selfNode = self.CreateNode(matches);

			string nodeValue;
			if (selfNode != null)
				nodeValue = selfNode.Value;
			else
				nodeValue = null;

			IAstNode thisNode = new DefaultAstNode {
				EndOffset = matches.EndOffset,
				StartOffset = matches.StartOffset,
				Value = nodeValue
			};
			if (children != null) {
				foreach (ITreeConstructionNode child in children) {
					if (child == null)
						continue;
					IAstNode childNode = child.CreateNode(matches);
					if (childNode != null) {
						if (child.IsList) {
							if (childNode.HasChildren) {
								foreach (IAstNode grandChild in childNode.Children)
									thisNode.Children.Add(grandChild);
							}
						}
						else
							thisNode.Children.Add(childNode);
					}
				}
			}

			return thisNode;
		}
		return null;
	}

	/// <summary>Creates an EBNF string presentation of the object.</summary>
	/// <returns>An EBNF string presentation of the object.</returns>
	public override string ToEbnfString() {
		// Create result string
		StringBuilder result = new StringBuilder();

		// Append self
		result.Append(Consts.TCCreateBegin);
		result.Append(self.ToEbnfString());
		result.Append(Consts.TCCreateEnd);

		// Append children
		if (children != null) {
			bool isFirstChild = true;
			foreach (ITreeConstructionNode childNode in children) {
				if (isFirstChild)
					isFirstChild = false;
				else
					result.Append(Consts.TCChild);

				if (childNode != null)
					result.Append(childNode.ToEbnfString());
			}
		}

		// Return the string
		return result.ToString();
	}
}
