/*
 * Turns parser match collections into VB syntax tree nodes for parameter declarations, chained
 * primary expressions, array reallocation clauses, XML namespace imports, type parameter
 * constraints and As-clause declarators. Most builders first let a child construction node produce
 * a node, then fill in or rewire it from the labeled matches. Parameter declarations and variable
 * declarators share GetDeclaredType, which merges a declared type with what an object creation
 * expression carries: either a Nullable wrapper or array rank specifiers.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>Represents the grammar for the VB language.</summary>
	public partial class VBGrammar : DotNetGrammarBase {
		private partial class ParameterDeclarationTreeConstructionNode : ParentTreeConstructionNodeBase {
			/// <summary>
			/// Returns null when the child result is not a ParameterDeclaration; otherwise the list
			/// node's first child becomes the name and an optional second child is folded into the
			/// declared type.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				ParameterDeclaration parameterDeclaration = childNode.CreateNode(matches) as ParameterDeclaration;
				if (parameterDeclaration != null) {
					IAstNode astNode = genericListNode.CreateNode(matches);
					if (astNode != null && astNode.HasChildren && astNode.Children.Count > 0) {
						parameterDeclaration.Name = (astNode.Children[0] as SimpleName);
						if (astNode.Children.Count > 1) {
							// When the second child is not an ObjectCreationExpression the cast
							// yields null, and GetDeclaredType then returns a clone of the
							// existing type.
							parameterDeclaration.Type = AsClauseDeclaratorsTreeConstructionNode.GetDeclaredType(parameterDeclaration.Type, (astNode.Children[1] as ObjectCreationExpression));
						}
					}
				}
				return parameterDeclaration;
			}
		}

		private class PrimaryExpressionTreeConstructionNode : TreeConstructionNodeBase {
			/// <summary>
			/// Needs exactly two matches, the base expression and a node whose children are
			/// suffixes; any other count gives null. Suffixes fold left, so for a.b(c) with
			/// suffixes [MemberAccess b, Invocation] it builds MemberAccess(target a), then
			/// Invocation(target that MemberAccess). Children of any other type are skipped and
			/// leave the current expression unchanged.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				Expression expression = null;
				if (matches != null && matches.Count == 2) {
					expression = (matches[0].Node as Expression);
					if (matches[1].Node.HasChildren) {
						foreach (IAstNode item in matches[1].Node.Children) {
							InvocationExpression invocationExpression = item as InvocationExpression;
							if (invocationExpression != null) {
								invocationExpression.TargetExpression = expression;
								expression = invocationExpression;
							} else {
								MemberAccess memberAccess = item as MemberAccess;
								if (memberAccess != null) {
									memberAccess.TargetExpression = expression;
									expression = memberAccess;
								}
							}
						}
					}
					return expression;
				}
				return null;
			}
		}

		private class ArrayReallocateClauseTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode creationNode;

			private ITreeConstructionNode variableNameNode;

			/// <summary>
			/// Both nodes go to the base and are also kept in fields so CreateNode can call each
			/// one separately.
			/// </summary>
			public ArrayReallocateClauseTreeConstructionNode(ITreeConstructionNode variableName, ITreeConstructionNode creation)
				: base(variableName, creation) {
				if (variableName == null) {
					throw new ArgumentNullException("variableName");
				}
				if (creation == null) {
					throw new ArgumentNullException("creation");
				}
				this.variableNameNode = variableName;
				this.creationNode = creation;
			}

			/// <summary>
			/// Offsets span the whole match collection, not just the variable name. Rank specifiers
			/// are copied only when the creation has a type, and arguments with a null entry or a
			/// null expression are dropped.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				if (matches != null) {
					ArrayReallocateClause arrayReallocateClause = new ArrayReallocateClause();
					arrayReallocateClause.StartOffset = new int?(matches.StartOffset);
					arrayReallocateClause.EndOffset = new int?(matches.EndOffset);
					arrayReallocateClause.VariableName = (this.variableNameNode.CreateNode(matches) as Expression);
					ObjectCreationExpression objectCreationExpression = this.creationNode.CreateNode(matches) as ObjectCreationExpression;
					if (objectCreationExpression != null) {
						if (objectCreationExpression.Type != null && objectCreationExpression.Type.HasArrayRankSpecifiers) {
							foreach (int arrayRankSpecifier in objectCreationExpression.Type.ArrayRankSpecifiers) {
								arrayReallocateClause.ArrayRankSpecifiers.Add(arrayRankSpecifier);
							}
						}
						if (objectCreationExpression.HasArguments) {
							foreach (Argument argument in objectCreationExpression.Arguments) {
								if (argument != null && argument.Expression != null) {
									arrayReallocateClause.Arguments.Add(argument.Expression);
								}
							}
						}
					}
					return arrayReallocateClause;
				}
				return null;
			}
		}

		private class XmlNamespaceImportTreeConstructionNode : TreeConstructionNodeBase {
			/// <summary>
			/// The result always starts with one QualifiedName and gains one more for each child of
			/// the first "__ns" match. For example, two children give three QualifiedName children,
			/// and null matches give one. Each added name is newly constructed, so only the child
			/// count comes from the match.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				DefaultAstNode defaultAstNode = new DefaultAstNode();
				defaultAstNode.Value = "__ns";
				defaultAstNode.Children.Add(new QualifiedName());
				if (matches != null) {
					IAstNodeMatch astNodeMatch = matches.Where((IAstNodeMatch x) => x.Label == "__ns").FirstOrDefault();
					if (astNodeMatch != null && astNodeMatch.Node != null && astNodeMatch.Node.HasChildren) {
						for (int index = astNodeMatch.Node.Children.Count - 1; index >= 0; index--) {
							defaultAstNode.Children.Add(new QualifiedName());
						}
					}
				}
				return defaultAstNode;
			}
		}

		private class TypeParameterConstraintsTreeConstructionNode : ParentTreeConstructionNodeBase {
			public const string ClassLabel = "__class";

			public const string NewLabel = "__new";

			public const string StructureLabel = "__structure";

			private ITreeConstructionNode declarationNode;

			public TypeParameterConstraintsTreeConstructionNode(ITreeConstructionNode typeParameter)
				: base(typeParameter) {
				if (typeParameter == null) {
					throw new ArgumentNullException("typeParameter");
				}
				this.declarationNode = typeParameter;
			}

			/// <summary>
			/// Only the last "__class" match is read. QualifiedName children become type
			/// constraints, and other children set a flag by the keyword in their Value. A repeated
			/// keyword just sets the same flag again, and unknown values are ignored.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				TypeParameter typeParameter = this.declarationNode.CreateNode(matches) as TypeParameter;
				if (matches != null) {
					IAstNodeMatch astNodeMatch = matches.LastOrDefault((IAstNodeMatch x) => x.Label == "__class");
					if (astNodeMatch != null && astNodeMatch.Node.HasChildren) {
						foreach (IAstNode current in astNodeMatch.Node.Children) {
							QualifiedName item = current as QualifiedName;
							if (item != null) {
								typeParameter.TypeConstraints.Add(item);
								continue;
							}
							if (current == null)
								continue;
							string value = current.Value;
							if (value == null)
								continue;
							if (value == "Class") {
								typeParameter.HasReferenceTypeConstraint = true;
							} else if (value == "New") {
								typeParameter.HasConstructorConstraint = true;
							} else if (value == "Structure") {
								typeParameter.HasValueTypeConstraint = true;
							}
						}
					}
				}
				return typeParameter;
			}
		}

		private partial class AsClauseDeclaratorsTreeConstructionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode declaratorsNode;

			private ITreeConstructionNode asClauseNode;

			public AsClauseDeclaratorsTreeConstructionNode(ITreeConstructionNode declarators, ITreeConstructionNode asClause)
				: base(declarators, asClause) {
				if (declarators == null) {
					throw new ArgumentNullException("declarators");
				}
				if (asClause == null) {
					throw new ArgumentNullException("asClause");
				}
				this.declaratorsNode = declarators;
				this.asClauseNode = asClause;
			}

			/// <summary>
			/// With a source, the declarator takes the source's type merged with the creation,
			/// along with its initializer. With only a creation, its own type is merged. When both
			/// are null, the declarator is left unchanged.
			/// </summary>
			internal static void ApplyAsClause(VariableDeclarator declarator, VariableDeclarator source, ObjectCreationExpression creation) {
				if (declarator == null)
					return;
				if (source != null) {
					declarator.Type = GetDeclaredType(source.Type, creation);
					declarator.Initializer = source.Initializer;
				} else if (creation != null) {
					declarator.Type = GetDeclaredType(declarator.Type, creation);
				}
			}

			/// <summary>
			/// Works on a clone of typeName, so appended rank specifiers land on the returned
			/// result rather than on typeName itself. With a null creation the result is just that
			/// clone, or null.
			/// </summary>
			internal static QualifiedName GetDeclaredType(QualifiedName typeName, ObjectCreationExpression creation) {
				QualifiedName result = (typeName != null ? typeName.Clone() : null);
				if (creation != null) {
					// A two-identifier creation type whose second identifier is "Nullable" wraps
					// the declared type. That type is added as a type argument to creation.Type,
					// which is changed in place and returned.
					if (creation.Type.HasIdentifiers && creation.Type.Identifiers.Count == 2 && creation.Type.Identifiers[1].Text == "Nullable") {
						if (result != null) {
							creation.Type.Identifiers[1].TypeArguments.Add(result);
						}
						return creation.Type;
					}
					// For arrays without a declared type, the creation's own type is used.
					// Otherwise the ranks are appended: an Integer declared type with creation
					// ranks [1] returns Integer carrying rank 1.
					if (creation.Type.HasArrayRankSpecifiers) {
						if (result == null) {
							return creation.Type;
						}
						foreach (int arrayRankSpecifier in creation.Type.ArrayRankSpecifiers) {
							result.ArrayRankSpecifiers.Add(arrayRankSpecifier);
						}
					}
				}
				return result;
			}
		}
	}
}
