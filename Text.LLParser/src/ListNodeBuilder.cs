/*
 * Builds AST nodes of type TAstNode from a collection of matches and describes itself as EBNF
 * text. Both paths walk the typed builders from GetTypedBuilders in order and skip null entries.
 * CreateNode lets each builder fill in the new node, and ToEbnfString appends each builder's EBNF
 * text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class ListNodeBuilder<TAstNode> : NodeBuilder<TAstNode>
where TAstNode: class, IAstNode, new()
{

	public override IAstNode CreateNode(IAstNodeMatchCollection matches)
	{
		TAstNode result = null;
		IEnumerable<ITypedNodeBuilder<TAstNode>> onCreateNodeHandlers = GetTypedBuilders();
		
		// With no matches, no node is made and null is returned. A null handler list leaves the
		// new node with only its offsets set.
		if (matches != null) 
		{
			// Create the node
			result = new TAstNode();
			result.EndOffset = matches.EndOffset;
			result.StartOffset = matches.StartOffset;
			
			if (onCreateNodeHandlers != null) 
			{
				IEnumerator<ITypedNodeBuilder<TAstNode>> enumerator = onCreateNodeHandlers.GetEnumerator();
				// The using block disposes the enumerator even if a handler throws.
				using (enumerator)
				{
					while (enumerator.MoveNext()) 
					{
						ITypedNodeBuilder<TAstNode> handler = enumerator.Current;
						if (handler != null)
							handler.InitializeNode(result, matches);
					}
				}
			}
		}
		
		return result;
	}
	
	public override string ToEbnfString()
	{
		var builder = new StringBuilder();
		
		builder.Append(typeof(TAstNode).Name);
		// For a TAstNode named ListNode, this gives "ListNode { ListNode [[!PropertyName!]] }",
		// followed directly by each builder's text with no separator.
		builder.Append(" { " + typeof(TAstNode).Name + " [[!PropertyName!]] }");

		var onToEbnfStringHandlers = GetTypedBuilders();
		if (onToEbnfStringHandlers != null)
		{
			var enumerator = onToEbnfStringHandlers.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					var handler = enumerator.Current;
					if (handler != null)
						builder.Append(handler.GetEbnfString());
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		
		return builder.ToString();
	}
}
