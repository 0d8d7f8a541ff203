namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.CSharp;
	using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;

	/// <summary>
	/// Represents the grammar for a C# language document.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase
	{
		/// <summary>
		/// Represents a parser constructed node that assigns a parsed type to a member declaration.
		/// </summary>
		private class MemberTypeTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				IAstNodeMatch memberMatch = matches.LastOrDefault(m => m.Label == "member");
				if (memberMatch != null)
				{
					IAstNodeMatch typeMatch = matches.FirstOrDefault(m => m.Label == "type");
					if (typeMatch != null)
					{
						QualifiedName name = typeMatch.Node as QualifiedName;
						if (name != null)
						{
							// Construct member declaration
							MethodDeclaration method = memberMatch.Node as MethodDeclaration;
							if (method != null)
							{
								method.ReturnType = new ReturnTypeDeclaration {
									StartOffset = name.StartOffset,
									EndOffset = name.EndOffset,
									Type = name
								};
							}
							else
							{
								PropertyDeclaration property = memberMatch.Node as PropertyDeclaration;
								if (property != null)
								{
									property.Type = new ReturnTypeDeclaration {
										StartOffset = name.StartOffset,
										EndOffset = name.EndOffset,
										Type = name
									};
								}
								else
								{
									FieldDeclaration field = memberMatch.Node as FieldDeclaration;
									if (field != null)
									{
										if (field.HasDeclarators)
										{
											foreach (VariableDeclarator declarator in field.Declarators)
												declarator.Type = name;
										}
									}
									else
									{
										OperatorDeclaration operatorDeclaration = memberMatch.Node as OperatorDeclaration;
										if (operatorDeclaration != null)
										{
											operatorDeclaration.ReturnType = new ReturnTypeDeclaration {
												StartOffset = name.StartOffset,
												EndOffset = name.EndOffset,
												Type = name
											};
										}
									}
								}
							}
						}
					}
				}
				
				return (memberMatch != null ? memberMatch.Node : null);
			}
		}
		
		/// <summary>
		/// Represents a parser constructed node that holds an empty qualified name for each type argument.
		/// </summary>
		private class TypeArgumentPlaceholderTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				DefaultAstNode result = new DefaultAstNode { Value = "typeArgumentList" };
				result.Children.Add(new QualifiedName());
				
				if (matches != null)
				{
					IAstNodeMatch separatorMatch = matches.Where(m => m.Label == "separator").FirstOrDefault();
					if ((separatorMatch != null) && (separatorMatch.Node != null) && (separatorMatch.Node.HasChildren))
					{
						for (int index = separatorMatch.Node.Children.Count - 1; index >= 0; index--)
							result.Children.Add(new QualifiedName());
					}
				}
				
				return result;
			}
		}
		
		/// <summary>
		/// Represents a parser constructed node that assigns a parsed type to an interface member declaration.
		/// </summary>
		private class InterfaceMemberTypeTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				IAstNodeMatch memberMatch = matches.LastOrDefault(m => m.Label == "member");
				if (memberMatch != null)
				{
					IAstNodeMatch typeMatch = matches.FirstOrDefault(m => m.Label == "type");
					if (typeMatch != null)
					{
						QualifiedName name = typeMatch.Node as QualifiedName;
						if (name != null)
						{
							// Construct member declaration
							InterfaceMethodDeclaration method = memberMatch.Node as InterfaceMethodDeclaration;
							if (method != null)
							{
								method.ReturnType = new ReturnTypeDeclaration {
									StartOffset = name.StartOffset,
									EndOffset = name.EndOffset,
									Type = name
								};
							}
							else
							{
								InterfacePropertyDeclaration property = memberMatch.Node as InterfacePropertyDeclaration;
								if (property != null)
								{
									property.Type = new ReturnTypeDeclaration {
										StartOffset = name.StartOffset,
										EndOffset = name.EndOffset,
										Type = name
									};
								}
							}
						}
					}
				}

				return (memberMatch != null ? memberMatch.Node : null);
			}
		}
		
		/// <summary>
		/// Represents a parser constructed node that assigns a parsed name to an interface member declaration.
		/// </summary>
		private class InterfaceMemberNameTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				IAstNodeMatch memberMatch = matches.LastOrDefault(m => m.Label == "member");
				if (memberMatch != null)
				{
					IAstNodeMatch nameMatch = matches.FirstOrDefault(m => m.Label == "name");
					if (nameMatch != null)
					{
						SimpleName name = nameMatch.Node as SimpleName;
						if (name != null)
						{
							// Construct member declaration
							InterfaceMethodDeclaration method = memberMatch.Node as InterfaceMethodDeclaration;
							if (method != null)
								method.Name = name;
							else
							{
								InterfacePropertyDeclaration property = memberMatch.Node as InterfacePropertyDeclaration;
								if (property != null)
									property.Name = name;
							}
						}
					}
				}

				return (memberMatch != null ? memberMatch.Node : null);
			}
		}
		
		/// <summary>
		/// Represents a parser constructed node for nested identifiers used as global names.
		/// </summary>
		private class GlobalQualifiedNameTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				if ((matches == null) || (matches.Count != 1))
					return null;
				
				IAstNode node = matches[0].Node;
				if (node == null)
					return null;
				
				string text = IdentifierTextHelper.Normalize(node.Value);
				if (text == null)
					return null;
				
				QualifiedName name = new QualifiedName {
					StartOffset = node.StartOffset,
					EndOffset = node.EndOffset,
					IsGlobal = true
				};
				
				string[] parts = text.Split('.');
				foreach (string part in parts)
				{
					name.Identifiers.Add(new SimpleName { Text = part });
				}

				return name;
			}
		}
		
		/// <summary>
		/// Represents a parser constructed node that wraps a type name as the type argument of a global name.
		/// </summary>
		private class GlobalAliasQualifiedNameTreeConstructionNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates a new AST node based on the specified matches.
			/// </summary>
			/// <param name="matches">The AST node matches collected by the parser.</param>
			/// <returns>A new AST node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				if ((matches == null) || (matches.Count != 2))
					return null;
				
				QualifiedName name = matches[0].Node as QualifiedName;
				if (name == null)
					return name;
				
				IAstNode suffix = matches[1].Node;
				if ((suffix == null) || (suffix.Value != "suffix"))
					return name;
				
				// Construct type
				QualifiedName result = new QualifiedName {
					StartOffset = name.StartOffset,
					EndOffset = suffix.EndOffset,
					IsGlobal = true
				};
				result.Identifiers.Add(new SimpleName { Text = "global" });
				
				SimpleName identifier = new SimpleName { Text = "alias" };
				identifier.TypeArguments.Add(name);
				result.Identifiers.Add(identifier);
				
				return result;
			}
		}
	}
}
