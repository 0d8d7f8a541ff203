/*
 * Builds a syntax tree while a parser runs by keeping a stack of match groups, one per nesting
 * level. BeginGroup pushes a group, the Add methods append leaf matches to the top group, and the
 * Complete methods pop it and add a single result to the group below. A plain Complete method
 * wraps the popped matches as children of a new node. A production-based Complete method passes
 * the popped group to the production's tree constructor instead. Groups are cleared and kept after
 * popping, so later pushes reuse them, and RootNode reads the first match left in the bottom
 * group.
 */
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System.Collections.Generic;

/// <summary>
/// Provides an implementation for the <see cref="IAstNodeBuilder"/> interface.
/// </summary>
internal class AstBuilder : IAstNodeBuilder
{
	/// <summary>
	/// The group on top of the stack, which is matches[matchStackIndex]; Matches exposes it.
	/// </summary>
	private AstBuilder.MatchGroup currentAstNodeMatchList;
	/// <summary>
	/// The most recently added match, which SetLabel relabels; it is null after EndGroup or when a
	/// constructor returns null.
	/// </summary>
	private IAstNodeMatch currentAstNodeMatch;
	/// <summary>
	/// Groups above matchStackIndex stay in the list, empty, so that BeginGroup can reuse them.
	/// </summary>
	private readonly List<AstBuilder.MatchGroup> matches = new List<AstBuilder.MatchGroup>();
	/// <summary>
	/// The value -1 means no group exists yet; the constructor raises it to 0.
	/// </summary>
	private int matchStackIndex = -1;

	public AstBuilder(int startOffset)
	{
		// Opens the bottom group at index 0, which the Complete methods eventually fill with the
		// root match.
		BeginGroup(startOffset);
	}

	/// <summary>
	/// Adds the node to the end of the matches list.
	/// </summary>
	internal void AddEmptyNode(int endOffset)
	{

		// The node has zero width, with both offsets set to endOffset.
		currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Node = new DefaultAstNode() { EndOffset = endOffset, StartOffset = endOffset } });
	}
	
	/// <summary>
	/// Adds the node to the end of the matches list.
	/// </summary>
	internal void AddLabeledNode(string label, int endOffset)
	{

		currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Label = label, Node = new DefaultAstNode() { EndOffset = endOffset, StartOffset = endOffset } });
	}
	
	internal void AddTokenNode(ITokenReader tr)
	{

		// The node covers the look-ahead token's offsets and holds its text.
		IToken token = tr.LookAheadToken;
		currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Node = new DefaultAstNode() { EndOffset = token.EndOffset, StartOffset = token.StartOffset, Value = tr.GetTokenText(tr.LookAheadToken) } });
	}

	internal void AddLabeledTokenNode(string label, ITokenReader tr)
	{

		IToken token = tr.LookAheadToken;
		currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Label = label, Node = new DefaultAstNode() { EndOffset = token.EndOffset, StartOffset = token.StartOffset, Value = tr.GetTokenText(tr.LookAheadToken) } });
	}

	internal void EndGroup()
	{

		// The group is emptied before it is popped, so its matches are discarded and a later
		// BeginGroup reuses it empty.
		currentAstNodeMatchList.Clear();
		currentAstNodeMatchList = this.matches[--matchStackIndex];
		currentAstNodeMatch = null;
	}

	internal void CompleteNode(int endOffset)
	{
		IList<IAstNode> children = null;
		MatchGroup childMatches = currentAstNodeMatchList;
		currentAstNodeMatchList = matches[--matchStackIndex];
		// For example, after BeginGroup(5), two AddTokenNode calls and CompleteNode(12), the new
		// node spans 5 to 12 and has two children.
		currentAstNodeMatch = new AstNodeMatch() { Node = new DefaultAstNode() { EndOffset = endOffset, StartOffset = childMatches.StartOffset } };

		// Move the children
		if (childMatches.Count > 0) {
			children = currentAstNodeMatch.Node.Children;
			foreach (IAstNodeMatch astNodeMatch in childMatches)
				children.Add(astNodeMatch.Node);
		}

		currentAstNodeMatchList.Add(currentAstNodeMatch);
		// The group is cleared only after its nodes are copied, and it stays in matches for reuse.
		childMatches.Clear();
	}
	
	internal void CompleteLabeledNode(string label, int endOffset)
	{
		IList<IAstNode> children = null;
		MatchGroup childMatches = currentAstNodeMatchList;
		currentAstNodeMatchList = matches[--matchStackIndex];
		currentAstNodeMatch = new AstNodeMatch() { Label = label, Node = new DefaultAstNode() { EndOffset = endOffset, StartOffset = childMatches.StartOffset } };

		// Move the children
		if (childMatches.Count > 0) {
			children = currentAstNodeMatch.Node.Children;
			foreach (IAstNodeMatch astNodeMatch in childMatches)
				children.Add(astNodeMatch.Node);
		}

		currentAstNodeMatchList.Add(currentAstNodeMatch);
		childMatches.Clear();
	}
	
	internal void CompleteConstructedProduction(EbnfProduction production, int endOffset)
	{
		MatchGroup oldMatch = currentAstNodeMatchList;
		currentAstNodeMatchList = matches[--matchStackIndex];
		oldMatch.EndOffset = endOffset;
		// CreateNode reads the group with EndOffset set, so the group must not be cleared before
		// this call.
		IAstNode node = production.TreeConstructor.CreateNode(oldMatch);
		
		if (node == null)
			currentAstNodeMatch = null;
		else if (production.TreeConstructor.IsList) {
			// A list constructor splices its children straight into the parent group. If the list
			// node has no children, nothing is added and currentAstNodeMatch keeps its previous
			// value.
			if (node.HasChildren) {
				foreach (IAstNode child in node.Children)
					currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Node = child });
			}
		}
		else
			currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Label = production.Label, Node = node });
		oldMatch.Clear();
	}

	internal void CompleteDefaultProduction(EbnfProduction production, int endOffset)
	{
		MatchGroup oldMatch = currentAstNodeMatchList;
		currentAstNodeMatchList = matches[--matchStackIndex];
		oldMatch.EndOffset = endOffset;
		IAstNode node = production.DefaultTreeConstructor.CreateNode(oldMatch);

		if (node == null)
			currentAstNodeMatch = null;
		else if (production.DefaultTreeConstructor.IsList) {
			if (node.HasChildren) {
				foreach (IAstNode child in node.Children)
					currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Node = child });
			}
		}
		else
			currentAstNodeMatchList.Add(currentAstNodeMatch = new AstNodeMatch() { Label = production.Label, Node = node });
		oldMatch.Clear();
	}

	internal void BeginGroup(int startOffset)
	{
		// A group is created only when the stack grows past its deepest level so far; otherwise an
		// earlier group is reused.
		if (++matchStackIndex == matches.Count) {
			currentAstNodeMatchList = new MatchGroup() { StartOffset = startOffset };
			matches.Add(currentAstNodeMatchList);
		}
		else {
			currentAstNodeMatchList = matches[matchStackIndex];
			currentAstNodeMatchList.StartOffset = startOffset;
		}
	}

	internal void SetLabel(string label)
	{
		if (currentAstNodeMatch != null)
			currentAstNodeMatch.Label = label;
	}

	/// <summary>
	/// See <see cref="IAstNodeBuilder.Matches"/>
	/// </summary>
	public IAstNodeMatchCollection Matches {
		get { return currentAstNodeMatchList; }
	}

	/// <summary>
	/// See <see cref="IAstNodeBuilder.RootNode"/>
	/// </summary>
	public IAstNode RootNode {
		get {
			// The root is the first match in the bottom group, or null if nothing has been
			// completed there.
			if ((matches.Count > 0) && (matches[0].Count > 0))
				return matches[0][0].Node;
			return null;
		}
	}

	/// <summary>
	/// A match list that also records the source span that its group covers.
	/// </summary>
	private class MatchGroup : List<IAstNodeMatch>, IAstNodeMatchCollection
	{

		public int EndOffset { get; set; }

		public int StartOffset { get; set; }
	}
}
