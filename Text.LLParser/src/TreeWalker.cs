using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Collections.Generic;

/// <summary>
/// Provides a base implementation for walking grammar nodes.
/// </summary>
internal class TreeWalker
{
    private void CheckForDuplicates(Dictionary<IGrammarNode, IGrammarNode> nodes, IGrammarNode node)
    {
        if (node == null)
        {
            return;
        }

        // The dictionary records every node reached from the starting node. It is never cleared,
        // so it also holds nodes whose visit has already finished; those map to null.
        if (!nodes.ContainsKey(node))
        {
            nodes.Add(node, node);

            // OnNodeEntered and OnNodeLeft run only on a node's first visit, so each node is
            // reported once.
            this.OnNodeEntered(node);

            IEnumerable<IGrammarNode> enumerable = node.GetSubproductions();

            foreach (IGrammarNode child in enumerable)
            {
                if (child != null)
                {
                    this.CheckForDuplicates(nodes, child);
                }
            }

            this.OnNodeLeft(node);
            nodes[node] = null;
            return;
        }

        // A node reached a second time is accepted if its visit has finished or it allows
        // revisiting; otherwise the grammar is rejected as circular.
        if (nodes[node] == null || node.CanRevisit())
        {
            return;
        }

        throw new InvalidGrammarException(SR.GetString(SRName.BadGrammarCircularProduction, node));
    }

    /// <summary>
    /// Occurs after the specified node and its children have been visited.
    /// </summary>
    /// <param name="node">The node that was left.</param>
    protected virtual void OnNodeLeft(IGrammarNode node)
    {
    }

    /// <summary>
    /// Occurs before the children of the specified node are visited.
    /// </summary>
    /// <param name="node">The node that was entered.</param>
    protected virtual void OnNodeEntered(IGrammarNode node)
    {
    }
    
    /// <summary>
    /// Traverses the specified node and its descendants.
    /// </summary>
    /// <param name="node">The node to start from.</param>
    public void Traverse(IGrammarNode node)
    {
        this.CheckForDuplicates(new Dictionary<IGrammarNode, IGrammarNode>(), node);
    }
}
