/*
 * Builds the AST node for a declarator list that shares an As clause, then passes the As clause
 * result and each child's object-creation initializer to ApplyAsClause.
 */
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>Represents the grammar object that can generate a grammar for VB.</summary>
	public partial class VBGrammar : DotNetGrammarBase {
		private partial class AsClauseDeclaratorsTreeConstructionNode : ParentTreeConstructionNodeBase {
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				IAstNode node = declaratorsNode.CreateNode(matches);
				// A null declarators result is returned without building the As clause.
				if (node == null) {
					return null;
				}
				if (node.HasChildren) {
					VariableDeclarator variableDeclarator = asClauseNode.CreateNode(matches) as VariableDeclarator;
					if (variableDeclarator != null) {
						foreach (var childNode in node.Children) {
							VariableDeclarator childDeclarator = childNode as VariableDeclarator;
							if (childDeclarator != null) {
								// The cast gives null when the initializer is not an object
								// creation expression.
								ApplyAsClause(childDeclarator, variableDeclarator, childDeclarator.Initializer as ObjectCreationExpression);
							}
						}
					}
					else {
						foreach (var childNode in node.Children) {
							VariableDeclarator childDeclarator = childNode as VariableDeclarator;
							if (childDeclarator != null) {
								// The initializer is read here before the next line clears it, so
								// the two steps can't be swapped.
								ApplyAsClause(childDeclarator, null, childDeclarator.Initializer as ObjectCreationExpression);
								childDeclarator.Initializer = null;
							}
						}
					}
				}
				// A node without children comes back unchanged.
				return node;
			}
		}
	}
}
