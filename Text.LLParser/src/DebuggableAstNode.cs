/*
 * Exposes an AST node's offsets, value and tree text by reading them from the wrapped node on
 * every access, so later changes to the node show through.
 */
using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

internal class DebuggableAstNode: MarshalByRefObject, IDebuggableAstNode
{
	private IAstNode _node;
	
	public DebuggableAstNode(IAstNode node)
	{
		if (node == null)
			throw new ArgumentNullException("node");

		this._node = node;
	}

	public int? EndOffset
	{
		get
		{
			return this._node.EndOffset;
		}
	}

	public int? StartOffset
	{
		get
		{
			return this._node.StartOffset;
		}
	}
	
	public string TreeString
	{
		get
		{
			// The tree text is built anew on each read by calling ToTreeString with 0.
			return this._node.ToTreeString(0);
		}
	}

	public string Value
	{
		get
		{
			return this._node.Value;
		}
	}
}
