/*
 * Fills a collection property of an AST node with the nodes built by a set of child
 * tree-construction nodes, either keeping them as nodes or converting their values to strings,
 * integers or booleans. The constructor compiles the property expression into a getter, records
 * the member name and picks one populate method by the item type. PopulateNode2 later runs that
 * method. Each populate method reads the collection through the getter and asks every non-null
 * child to create a node from the matches. It then widens the target's start and end offsets to
 * cover that node and adds the node, or, for list children, each of its non-null children.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using IAstNode = QuaneniaSoftware.Text.Parsing.IAstNode;

internal class NodeCollectionBinder<TAstNode, TItem> : NodeConstructorBase<TAstNode> where TAstNode : IAstNode
{
	/// <summary>
	/// Signature shared by the four populate methods, so the item type is examined once in the
	/// constructor instead of on every call.
	/// </summary>
	private delegate void MatchHandler(TAstNode astNode, IAstNodeMatchCollection matches);

	private IEnumerable<ITreeConstructionNode> children;

	private string propertyName;

	private MatchHandler handler;

	/// <summary>
	/// Returns the target node's existing collection, which is filled in place and never replaced.
	/// </summary>
	private Func<TAstNode, ICollection<TItem>> collectionGetter;

	public NodeCollectionBinder(Expression<Func<TAstNode, ICollection<TItem>>> astExpression, params ITreeConstructionNode[] childNodes)
	{
		// Stays empty when the expression body is not a plain member access, for example a method
		// call, so the error message and EbnfFragment still get a value.
		propertyName = "";
		if (astExpression == null)
		{
			throw new ArgumentNullException("ästExpression");
		}
		children = childNodes;
		collectionGetter = astExpression.Compile();
		if (astExpression.Body is MemberExpression memberExpression && memberExpression.Member != null && !string.IsNullOrEmpty(memberExpression.Member.Name))
		{
			propertyName = memberExpression.Member.Name;
		}
		// Only exact type matches count; for example TItem = long is none of these and is not an
		// IAstNode, so the constructor throws.
		if (typeof(TItem) == typeof(string))
		{
			handler = this.PopulateStrings;
		}
		else if (typeof(TItem) == typeof(int))
		{
			handler = this.PopulateIntegers;
		}
		else if (typeof(TItem) == typeof(bool))
		{
			handler = this.PopulateBooleans;
		}
		else
		{
			// Any other item type must be an AST node type, because PopulateNodes casts each
			// created node to TItem.
			if (!typeof(IAstNode).IsAssignableFrom(typeof(TItem)))
			{
				throw new ArgumentException(SR.GetString(SRName.UnsupportedExpressionCollectionType, typeof(TAstNode).Name, propertyName, typeof(TItem).FullName), "ästExpression");
			}
			handler = this.PopulateNodes;
		}
	}

	private void PopulateNodes(TAstNode astNode, IAstNodeMatchCollection matches)
	{
		ICollection<TItem> collection = collectionGetter(astNode);
		// A null collection makes the call a no-op, and the target's offsets are left unchanged as
		// well.
		if (collection == null)
		{
			return;
		}
		foreach (ITreeConstructionNode treeConstructionNode in this.children)
		{
			if (treeConstructionNode == null)
			{
				continue;
			}
			IAstNode node = treeConstructionNode.CreateNode(matches);
			if (node == null)
			{
				continue;
			}
			// If the target spans 10–20 and the created node spans 5–15, the start becomes 5 and
			// the end stays 20. An offset the target lacks is taken from the created node.
			if (node.StartOffset.HasValue && (!astNode.StartOffset.HasValue || node.StartOffset.Value < astNode.StartOffset.Value))
			{
				astNode.StartOffset = node.StartOffset;
			}
			if (node.EndOffset.HasValue && (!astNode.EndOffset.HasValue || node.EndOffset.Value > astNode.EndOffset.Value))
			{
				astNode.EndOffset = node.EndOffset;
			}
			// A list child yields a container node whose children are flattened into the
			// collection; the container itself is not added.
			if (treeConstructionNode.IsList)
			{
				if (node.HasChildren)
				{
					foreach (IAstNode child in node.Children)
					{
						if (child != null)
						{
							// The cast through object compiles for any TItem but throws
							// InvalidCastException at run time if a created node is not a TItem.
							collection.Add((TItem)(object)child);
						}
					}
				}
			}
			else
			{
				collection.Add((TItem)(object)node);
			}
		}
	}

	private void PopulateBooleans(TAstNode astNode, IAstNodeMatchCollection matches)
	{
		// This double cast holds because the constructor picks this handler only when TItem is
		// bool.
		ICollection<bool> collection = (ICollection<bool>)(object)collectionGetter(astNode);
		if (collection == null)
		{
			return;
		}
		foreach (ITreeConstructionNode treeConstructionNode in this.children)
		{
			if (treeConstructionNode == null)
			{
				continue;
			}
			IAstNode node = treeConstructionNode.CreateNode(matches);
			if (node == null)
			{
				continue;
			}
			if (node.StartOffset.HasValue && (!astNode.StartOffset.HasValue || node.StartOffset.Value < astNode.StartOffset.Value))
			{
				astNode.StartOffset = node.StartOffset;
			}
			if (node.EndOffset.HasValue && (!astNode.EndOffset.HasValue || node.EndOffset.Value > astNode.EndOffset.Value))
			{
				astNode.EndOffset = node.EndOffset;
			}
			bool result;
			if (treeConstructionNode.IsList)
			{
				if (node.HasChildren)
				{
					foreach (IAstNode child in node.Children)
					{
						// bool.TryParse accepts only "true" or "false", ignoring case, so a value
						// such as "yes" is skipped without error.
						if (child != null && bool.TryParse(child.Value, out result))
						{
							collection.Add(result);
						}
					}
				}
			}
			else if (bool.TryParse(node.Value, out result))
			{
				collection.Add(result);
			}
		}
	}

	private void PopulateIntegers(TAstNode astNode, IAstNodeMatchCollection matches)
	{
		ICollection<int> collection = (ICollection<int>)(object)collectionGetter(astNode);
		if (collection == null)
		{
			return;
		}
		foreach (ITreeConstructionNode treeConstructionNode in this.children)
		{
			if (treeConstructionNode == null)
			{
				continue;
			}
			IAstNode node = treeConstructionNode.CreateNode(matches);
			if (node == null)
			{
				continue;
			}
			if (node.StartOffset.HasValue && (!astNode.StartOffset.HasValue || node.StartOffset.Value < astNode.StartOffset.Value))
			{
				astNode.StartOffset = node.StartOffset;
			}
			if (node.EndOffset.HasValue && (!astNode.EndOffset.HasValue || node.EndOffset.Value > astNode.EndOffset.Value))
			{
				astNode.EndOffset = node.EndOffset;
			}
			int result;
			if (treeConstructionNode.IsList)
			{
				if (node.HasChildren)
				{
					foreach (IAstNode child in node.Children)
					{
						// Non-numeric text such as "12a", or a number outside the Int32 range, is
						// dropped instead of throwing.
						if (child != null && int.TryParse(child.Value, out result))
						{
							collection.Add(result);
						}
					}
				}
			}
			else if (int.TryParse(node.Value, out result))
			{
				collection.Add(result);
			}
		}
	}

	private void PopulateStrings(TAstNode astNode, IAstNodeMatchCollection matches)
	{
		ICollection<string> collection = (ICollection<string>)(object)collectionGetter(astNode);
		if (collection == null)
		{
			return;
		}
		foreach (ITreeConstructionNode treeConstructionNode in this.children)
		{
			if (treeConstructionNode == null)
			{
				continue;
			}
			IAstNode node = treeConstructionNode.CreateNode(matches);
			if (node == null)
			{
				continue;
			}
			if (node.StartOffset.HasValue && (!astNode.StartOffset.HasValue || node.StartOffset.Value < astNode.StartOffset.Value))
			{
				astNode.StartOffset = node.StartOffset;
			}
			if (node.EndOffset.HasValue && (!astNode.EndOffset.HasValue || node.EndOffset.Value > astNode.EndOffset.Value))
			{
				astNode.EndOffset = node.EndOffset;
			}
			if (treeConstructionNode.IsList)
			{
				if (node.HasChildren)
				{
					foreach (IAstNode child in node.Children)
					{
						if (child != null)
						{
							// Values are added without conversion, so every non-null child
							// contributes, even one whose Value is null.
							collection.Add(child.Value);
						}
					}
				}
			}
			else
			{
				collection.Add(node.Value);
			}
		}
	}

	public override IEnumerable<ITreeConstructionNode> GetChildren()
	{
		return children;
	}

	public override string EbnfFragment()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append("");
		// Appends each non-null child's EBNF text in order, followed by the property name. A null
		// child adds no text, but it still clears the first-item flag.
		if (this.GetChildren() != null)
		{
			bool isFirst = true;
			foreach (ITreeConstructionNode child in this.GetChildren())
			{
				if (!isFirst)
				{
					builder.Append("");
				}
				else
				{
					isFirst = false;
				}
				if (child != null)
				{
					builder.Append(child.ToEbnfString());
				}
			}
		}
		builder.Append("");
		builder.Append(propertyName);
		builder.Append("");
		return builder.ToString();
	}

	public override void PopulateNode2(TAstNode astNode, IAstNodeMatchCollection matches)
	{
		// With no children the handler is not called at all, because every handler loops over the
		// children and would fail on a null sequence.
		if (children != null)
		{
			handler(astNode, matches);
		}
	}
}
