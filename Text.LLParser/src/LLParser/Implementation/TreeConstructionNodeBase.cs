using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for tree construction nodes.
	/// </summary>
	public abstract class TreeConstructionNodeBase : ITreeConstructionNode {

		/// <summary>Gets the child tree construction nodes.</summary>
		public virtual IEnumerable<ITreeConstructionNode> Children {
			get { return null; }
		}

		/// <summary>Creates the node.</summary>
		/// <param name="matches">The matches.</param>
		/// <returns>The node, or <see langword="null"/>.</returns>
		public abstract IAstNode CreateNode(IAstNodeMatchCollection matches);

		/// <summary>Gets whether the node made is a list whose children are used in its place.</summary>
		public virtual bool IsList {
			get { return false; }
		}

		/// <summary>Returns the EBNF text of the node: its type name and its children.</summary>
		/// <returns>The EBNF text.</returns>
		public virtual string ToEbnfString() {
			System.Text.StringBuilder text = new System.Text.StringBuilder(this.GetType().Name);
			IEnumerable<ITreeConstructionNode> children = this.Children;
			if (children != null) {
				text.Append(Consts.TCCreateBegin);
				bool isFirst = true;
				foreach (ITreeConstructionNode child in children) {
					if (!isFirst)
						text.Append(Consts.TCChild);
					isFirst = false;
					if (child != null)
						text.Append(child.ToEbnfString());
				}
				text.Append(Consts.TCCreateEnd);
			}
			return text.ToString();
		}
	}
}
