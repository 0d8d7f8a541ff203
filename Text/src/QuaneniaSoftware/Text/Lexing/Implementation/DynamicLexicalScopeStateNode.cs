/*
 * Represents one level of a lexer's state stack as a node linked to its parent. Equality and
 * hashing walk the whole parent chain, so two nodes match only when every level down to the root
 * has the same state and scope objects, compared by reference.
 */
namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A node of the state stack of a <see cref="DynamicLexer"/>; nodes with equal state, scope and parent are equal.
	/// </summary>
	public class DynamicLexicalScopeStateNode : ILexicalScopeStateNode {

		/// <summary>Initializes a node.</summary>
		public DynamicLexicalScopeStateNode(ILexicalState lexicalState, ILexicalScope lexicalScope, ILexicalScopeStateNode parent) {
			this.LexicalState = lexicalState;
			this.LexicalScope = lexicalScope;
			this.Parent = parent;
		}

		public ILexicalScope LexicalScope { get; set; }

		public ILexicalState LexicalState { get; set; }

		public ILexicalScopeStateNode Parent { get; set; }

		/// <summary>Gets the number of enclosing nodes.</summary>
		public int Depth {
			// Counts the parents above this node: a root gives 0, and a node whose parent is the
			// root gives 1.
			get {
				int depth = 0;
				for (ILexicalScopeStateNode node = this.Parent; node != null; node = node.Parent)
					depth++;
				return depth;
			}
		}

		public override bool Equals(object obj) {
			DynamicLexicalScopeStateNode other = obj as DynamicLexicalScopeStateNode;
			if (other == null || other.LexicalState != this.LexicalState || other.LexicalScope != this.LexicalScope)
				return false;
			// Recurses down the parent chain, so the cost grows with stack height.
			return (this.Parent == null ? other.Parent == null : this.Parent.Equals(other.Parent));
		}

		public override int GetHashCode() {
			int hash = (this.LexicalState != null ? this.LexicalState.GetHashCode() : 0);
			// Scaling the scope and parent hashes keeps one value appearing in two slots from
			// cancelling itself out under XOR.
			hash ^= (this.LexicalScope != null ? this.LexicalScope.GetHashCode() * 7 : 0);
			return hash ^ (this.Parent != null ? this.Parent.GetHashCode() * 31 : 0);
		}

		public override string ToString() {
			// For a root in state "A" with a child in state "B", the child prints "A > B"; a null
			// state prints "?".
			return (this.Parent != null ? this.Parent + " > " : string.Empty) + (this.LexicalState != null ? this.LexicalState.Key : "?");
		}
	}
}
