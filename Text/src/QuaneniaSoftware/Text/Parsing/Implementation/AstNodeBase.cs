using System;
using System.Collections.Generic;
using System.Text;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// A base class for AST nodes: a child list that keeps each child's parent, offsets and a value.
	/// </summary>
	public abstract class AstNodeBase : IAstNode {

		private IAstNode parent;
		private AstNodeChildCollection children;
		private int? startOffset;
		private int? endOffset;

		/// <summary>Initializes a new instance of the <see cref="AstNodeBase"/> class.</summary>
		protected AstNodeBase() {
			children = new AstNodeChildCollection(this);
		}

		/// <summary>Gets the parent node, or <see langword="null"/> at the root.</summary>
		public IAstNode Parent {
			get { return parent; }
			internal set { parent = value; }
		}

		/// <summary>Gets the child nodes.</summary>
		public virtual IList<IAstNode> Children {
			get { return children; }
		}

		/// <summary>Gets whether there are child nodes.</summary>
		public bool HasChildren {
			get { return this.Children.Count > 0; }
		}

		/// <summary>Gets or sets the start offset.</summary>
		public int? StartOffset {
			get { return startOffset; }
			set { startOffset = value; }
		}

		/// <summary>Gets or sets the end offset.</summary>
		public int? EndOffset {
			get { return endOffset; }
			set { endOffset = value; }
		}

		/// <summary>Gets or sets the value.</summary>
		public abstract string Value { get; set; }

		/// <summary>Returns the direct child whose range holds the offset, or <see langword="null"/>.</summary>
		public IAstNode FindChildNode(int offset) {
			foreach (IAstNode child in this.Children) {
				if (child != null && child.StartOffset.HasValue && child.EndOffset.HasValue
					&& offset >= child.StartOffset.Value && (offset < child.EndOffset.Value || (offset == child.EndOffset.Value && child.StartOffset.Value == child.EndOffset.Value)))
					return child;
			}
			return null;
		}

		/// <summary>Returns the subtree as indented text, one node a line.</summary>
		public string ToTreeString(int indentLevel) {
			StringBuilder builder = new StringBuilder();
			this.AppendTreeString(builder, indentLevel);
			return builder.ToString();
		}

		private void AppendTreeString(StringBuilder builder, int indentLevel) {
			builder.Append(' ', Math.Max(0, indentLevel) * 2);
			builder.Append(this.ToString());
			builder.Append('\n');
			foreach (IAstNode child in this.Children) {
				if (child == null)
					continue;
				AstNodeBase node = child as AstNodeBase;
				if (node != null)
					node.AppendTreeString(builder, indentLevel + 1);
				else
					builder.Append(child.ToTreeString(indentLevel + 1));
			}
		}

		/// <summary>Returns the type name, the value and the offsets.</summary>
		public override string ToString() {
			string name = this.GetType().Name;
			string value = this.Value;
			string range = (startOffset.HasValue && endOffset.HasValue ? String.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}-{1}]", startOffset.Value, endOffset.Value) : String.Empty);
			return (String.IsNullOrEmpty(value) ? name + range : name + range + ": " + value);
		}
	}
}
