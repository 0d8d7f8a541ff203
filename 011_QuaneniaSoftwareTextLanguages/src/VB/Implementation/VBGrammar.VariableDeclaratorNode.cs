using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>Represents the grammar object that can generate a grammar for VB.</summary>
	public partial class VBGrammar : DotNetGrammarBase {
		private partial class k : ParentTreeConstructionNodeBase {
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				IAstNode node = lq.CreateNode(matches);
				if (node == null) {
					return null;
				}
				if (node.HasChildren) {
					VariableDeclarator variableDeclarator = b.CreateNode(matches) as VariableDeclarator;
					if (variableDeclarator != null) {
						foreach (var childNode in node.Children) {
							VariableDeclarator variableDeclarator2 = childNode as VariableDeclarator;
							if (variableDeclarator2 != null) {
								a(variableDeclarator2, variableDeclarator, variableDeclarator2.Initializer as ObjectCreationExpression);
							}
						}
					}
					else {
						foreach (var childNode in node.Children) {
							VariableDeclarator variableDeclarator2 = childNode as VariableDeclarator;
							if (variableDeclarator2 != null) {
								a(variableDeclarator2, null, variableDeclarator2.Initializer as ObjectCreationExpression);
								variableDeclarator2.Initializer = null;
							}
						}
					}
				}
				return node;
			}
		}
	}
}
