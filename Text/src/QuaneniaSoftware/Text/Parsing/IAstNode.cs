using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// A node of an abstract syntax tree.
	/// </summary>
	public interface IAstNode {

		/// <summary>Gets the child nodes.</summary>
		IList<IAstNode> Children { get; }

		/// <summary>Gets whether there are child nodes.</summary>
		bool HasChildren { get; }

		/// <summary>Gets or sets the start offset, if known.</summary>
		int? StartOffset { get; set; }

		/// <summary>Gets or sets the end offset, if known.</summary>
		int? EndOffset { get; set; }

		/// <summary>Gets or sets the value (a name or text).</summary>
		string Value { get; set; }

		/// <summary>Returns the child whose range holds the offset, or <see langword="null"/>.</summary>
		IAstNode FindChildNode(int offset);

		/// <summary>Returns the subtree as indented text, one node a line.</summary>
		string ToTreeString(int indentLevel);
	}
}
