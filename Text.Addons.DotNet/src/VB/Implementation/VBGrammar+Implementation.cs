/*
 * Turns parser matches for several Visual Basic constructs into AST nodes: join keys, As New
 * declarators, Implements and Handles clauses, predefined types, object creation types and
 * nullable or variant type names. Each nested construction node runs its child construction nodes'
 * CreateNode on the same match collection, then rewrites or adds to the node that comes back.
 * Children are given to the base constructor and are also kept in fields, so CreateNode can call
 * each one by role rather than by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>Represents the grammar for the programming language.</summary>
	public partial class VBGrammar : DotNetGrammarBase {

		private partial class JoinQueryOperatorTreeConstructionNode : ParentTreeConstructionNodeBase {
			/// <summary>
			/// Builds the join from the first child, then fills its key expressions from the "On"
			/// match; each On child with two expression children adds one key pair, so "a.X Equals
			/// b.X And a.Y Equals b.Y" gives left keys {a.X, a.Y} and right keys {b.X, b.Y}.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				JoinQueryOperator node = null;
				if (matches != null) {
					node = this.Children.First().CreateNode(matches) as JoinQueryOperator;
					if (node != null) {
						// Only the last match labelled "On" is used when there are several.
						IAstNodeMatch lastOn = matches.LastOrDefault(m => m.Label == "On");
						if (lastOn != null) {
							InitializerExpression leftExpression = new InitializerExpression();
							InitializerExpression rightExpression = new InitializerExpression();
							// Keys start as object creations that wrap the initializer lists, so
							// several pairs compare as one composite value; when no pair
							// qualifies, both keys stay as empty object creations.
							node.LeftKeyExpression = new ObjectCreationExpression { Initializer = leftExpression };
							node.RightKeyExpression = new ObjectCreationExpression { Initializer = rightExpression };

							IAstNode onNode = lastOn.Node;
							if ((onNode != null) && (onNode.HasChildren)) {
								foreach (IAstNode onMatch in onNode.Children) {
									if ((onMatch != null) && (onMatch.HasChildren)) {
										// Children that do not have exactly two children, or whose
										// two children are not both Expressions, are skipped, so
										// the left and right lists always keep the same length and
										// order.
										if (onMatch.Children.Count == 2) {
											Expression leftValueExpression = onMatch.Children[0] as Expression;
											Expression rightValueExpression = onMatch.Children[1] as Expression;
											if ((leftValueExpression != null) && (rightValueExpression != null)) {
												leftExpression.Initializers.Add(leftValueExpression);
												rightExpression.Initializers.Add(rightValueExpression);
											}
										}
									}
								}
							}

							// A single key pair is used directly
							if ((leftExpression.HasInitializers) && (leftExpression.Initializers.Count == 1) &&
								(rightExpression.HasInitializers) && (rightExpression.Initializers.Count == 1)) {
								// With "a.Id Equals b.Id" the keys become a.Id and b.Id themselves
								// instead of single-item object creations.
								node.LeftKeyExpression = leftExpression.Initializers[0];
								node.RightKeyExpression = rightExpression.Initializers[0];
							}
						}
					}
				}
				// Null when matches is null or the first child does not produce a
				// JoinQueryOperator.
				return node;
			}
		}

		private class AsNewDeclaratorTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode listNode;
			private ITreeConstructionNode objectCreationNode;

			/// <summary>
			/// Both children are required.
			/// </summary>
			public AsNewDeclaratorTreeConstructionNode(ITreeConstructionNode list, ITreeConstructionNode objectCreation) : base(list, objectCreation) {
				if (list == null) {
					throw new ArgumentNullException("list");
				}
				if (objectCreation == null) {
					throw new ArgumentNullException("objectCreation");
				}
				listNode = list;
				objectCreationNode = objectCreation;
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// The declarator comes first; when it is not a VariableDeclarator, the object
				// creation child is never built.
				VariableDeclarator variableDeclarator = listNode.CreateNode(matches) as VariableDeclarator;
				if (variableDeclarator != null) {
					// A result from the object creation child that is not an
					// ObjectCreationExpression is passed on as null; the second argument is always
					// null here.
					AsClauseDeclaratorsTreeConstructionNode.ApplyAsClause(variableDeclarator, null, objectCreationNode.CreateNode(matches) as ObjectCreationExpression);
				}
				return variableDeclarator;
			}
		}

		private class ImplementsHandlesTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode memberNode;
			private ITreeConstructionNode implementsListNode;

			public ImplementsHandlesTreeConstructionNode(ITreeConstructionNode member, ITreeConstructionNode implementsList) : base(member, implementsList) {
				if (member == null) {
					throw new ArgumentNullException("member");
				}
				if (implementsList == null) {
					throw new ArgumentNullException("implementsList");
				}
				memberNode = member;
				implementsListNode = implementsList;
			}

			/// <summary>
			/// The implements list node's Value picks the target collection: "ImplementsList" fills
			/// Implements, "HandlesList" fills Handles, and any other value leaves the method
			/// unchanged.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				MethodDeclaration method = memberNode.CreateNode(matches) as MethodDeclaration;
				if (method != null) {
					IAstNode implementsNode = implementsListNode.CreateNode(matches);
					if ((implementsNode != null) && (implementsNode.HasChildren)) {
						if (implementsNode.Value == "ImplementsList") {
							// Split out the qualified names
							foreach (IAstNode qualifiedNameNode in implementsNode.Children) {
								QualifiedName qualifiedName = qualifiedNameNode as QualifiedName;
								// Children that are not QualifiedNames are dropped without error.
								if (qualifiedName != null) method.Implements.Add(qualifiedName);
							}
						}
						else if (implementsNode.Value == "HandlesList") {
							foreach (IAstNode qualifiedNameNode in implementsNode.Children) {
								QualifiedName qualifiedName = qualifiedNameNode as QualifiedName;
								if (qualifiedName != null) method.Handles.Add(qualifiedName);
							}
						}
					}
				}
				return method;
			}
		}

		private class PredefinedTypeTreeConstructionNode : TreeConstructionNodeBase {
			private string globalNamespaceName;

			public PredefinedTypeTreeConstructionNode(string globalNamespaceName) {
				// An empty name is rejected as well as null.
				if (string.IsNullOrEmpty(globalNamespaceName)) throw new ArgumentNullException("globalNamespaceName");
				this.globalNamespaceName = globalNamespaceName;
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// Create a qualified name node with the global prefix
				if (matches != null) {
					// Works only on a single match; for a name such as "System.Int32" it gives a
					// global name with identifiers System and Int32, spanning the matched
					// keyword's offsets.
					if (matches.Count == 1) {
						IAstNode item = matches[0].Node;
						if (item != null) {
							string[] names = this.globalNamespaceName.Split('.');
							QualifiedName fullNode = new QualifiedName { StartOffset = item.StartOffset, EndOffset = item.EndOffset, IsGlobal = true };
							foreach (string name in names)
								fullNode.Identifiers.Add(new SimpleName { Text = name });
							return fullNode;
						}
					}
				}
				return null;
			}
		}

		private class ObjectCreationTypeTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode typeNameNode;
			private ITreeConstructionNode objectCreationNode;

			/// <summary>
			/// The second child is stored as objectCreationNode despite its parameter name.
			/// </summary>
			public ObjectCreationTypeTreeConstructionNode(ITreeConstructionNode node, ITreeConstructionNode rankSpecifierList) : base(node, rankSpecifierList) {
				if (node == null) {
					throw new ArgumentNullException("node");
				}
				if (rankSpecifierList == null) {
					throw new ArgumentNullException("rankSpecifierList");
				}
				typeNameNode = node;
				objectCreationNode = rankSpecifierList;
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// When the second child yields an ObjectCreationExpression, its type is replaced
				// by the qualified name; rank specifiers already on the old type are appended
				// first, so ranks [1, 2] end up on the new name.
				ObjectCreationExpression node = objectCreationNode.CreateNode(matches) as ObjectCreationExpression;
				if (node != null) {
					QualifiedName typeName = typeNameNode.CreateNode(matches) as QualifiedName;
					if (typeName != null) {
						if ((node.Type != null) && (node.Type.HasArrayRankSpecifiers)) {
							// Account for the way the VB.NET parser emigrates dimension specifiers into the
							// name instead of using an array expression
							foreach (int rankSpecifier in node.Type.ArrayRankSpecifiers)
								typeName.ArrayRankSpecifiers.Add(rankSpecifier);
						}
						node.Type = typeName;
					}
					return node;
				}
				else if (matches != null) {
					// Without an object creation result, a new expression spans the whole match
					// range; its Type is null when the name child does not yield a QualifiedName.
					return new ObjectCreationExpression() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset, Type = typeNameNode.CreateNode(matches) as QualifiedName };
				}
				// Reached only when matches is null and the object creation child gave nothing
				// usable.
				return null;
			}
		}

		private class NullableTypeNameTreeConstructionNode : TreeConstructionNodeBase {
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				if (matches != null) {
					// Any match count other than two gives null.
					if (matches.Count == 2) {
						QualifiedName leftNode = matches[0].Node as QualifiedName;
						// Null is returned here, since leftNode is null.
						if (leftNode == null)
							return leftNode;
						IAstNode rightNode = matches[1].Node;
						if ((rightNode != null) && (rightNode.Value == "variant")) {
							// Add a Global.System.Collections.Generic.List<Node> identifier so the type will expand with
							// the typical type expansion service
							QualifiedName fullNode = new QualifiedName() { StartOffset = leftNode.StartOffset, EndOffset = rightNode.EndOffset, IsGlobal = true };
							// The namespace is kept as one dotted SimpleName, not split the way
							// PredefinedTypeTreeConstructionNode splits its name.
							fullNode.Identifiers.Add(new SimpleName() { Text = "System.Collections.Generic" });
							SimpleName list = new SimpleName() { Text = "List" };
							list.TypeArguments.Add(leftNode);
							fullNode.Identifiers.Add(list);
							return fullNode;
						}
						// A second match that is not "variant" leaves the name unchanged.
						return leftNode;
					}
				}
				return null;
			}
		}

		private partial class ParameterDeclarationTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode childNode;
			private ITreeConstructionNode genericListNode;

			/// <summary>
			/// Both children are required.
			/// </summary>
			public ParameterDeclarationTreeConstructionNode(ITreeConstructionNode node, ITreeConstructionNode genericList) : base(node, genericList) {
				if (node == null) {
					throw new ArgumentNullException("node");
				}
				if (genericList == null) {
					throw new ArgumentNullException("genericList");
				}
				childNode = node;
				genericListNode = genericList;
			}
		}

	}
}
