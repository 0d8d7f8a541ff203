/*
 * Provides lookahead predicates for the grammar, and tree-construction nodes that build specific
 * AST shapes from matched child nodes. The predicates read the parser state's token reader and
 * never consume input. They compare upcoming token ids with fixed ids, or defer to IsNoneOfNext,
 * IsBlockEndNext or a symbol's CanMatch. Each construction node keeps the child construction nodes
 * it was given and calls their CreateNode with the same match collection. It then joins the
 * results, and returns null or a partly filled node when a child yields a type it does not expect.
 */
using System;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Attribute = QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Attribute;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Represents a Visual Basic .NET language parser grammar definition.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase
	{
		#region Private Members

		/// <summary>
		/// True only when the reader's AreNext check accepts both ids in the given order, 11035
		/// followed by 11103.
		/// </summary>
		private static bool AreNextTokens11035And11103(IParserState parserState)
		{
			ITokenReader tr = parserState.TokenReader;
			int[] expectedTokenIds = new int[2];
			expectedTokenIds[0] = 11035;
			expectedTokenIds[1] = 11103;
			return tr.AreNext(expectedTokenIds);
		}

		/// <summary>
		/// Returns whatever IsNoneOfNext reports for the single id 11098, with its flag argument
		/// set to false.
		/// </summary>
		private bool MatchIfNextToken11098First(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Same pattern as the 11098 checks, but for id 11130 and with the flag passed to
		/// IsNoneOfNext set to true.
		/// </summary>
		private bool MatchIfNextToken11130(IParserState state)
		{
			bool forceNegativeLookAheadChanged = true;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11130;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Two-way alternative. A lookahead of 11097 satisfies the predicate on its own. Any other
		/// lookahead falls through to a two-token check.
		/// </summary>
		private static bool IsNextToken11097Or11096And11117(IParserState parserState)
		{
			// Only when the lookahead is not 11097 does the pair check run, so a stream starting
			// 11097 returns true without looking further.
			if ((parserState.TokenReader.LookAheadToken.Id != 11097))
			{
				ITokenReader tr = parserState.TokenReader;
				int[] expectedTokenIds = new int[2];
				expectedTokenIds[0] = 11096;
				expectedTokenIds[1] = 11117;
				// Example: lookahead 11096 then 11117 gives true, while 11096 then anything else
				// gives false.
				return tr.AreNext(expectedTokenIds);
			}
			return true;
		}

		/// <summary>
		/// Thin wrappers that fix the id handed to IsBlockEndNext, so each grammar reference
		/// carries no arguments.
		/// </summary>
		private static bool IsCurrentToken11109(IParserState parserState)
		{
			return IsBlockEndNext(parserState, 11109);
		}

		private static bool IsCurrentToken11160(IParserState parserState)
		{
			return IsBlockEndNext(parserState, 11160);
		}

		private static bool IsCurrentToken11182(IParserState parserState)
		{
			return IsBlockEndNext(parserState, 11182);
		}

		private bool MatchIfNextToken11098Second(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		private bool MatchIfNextToken11141(IParserState state)
		{
			bool forceNegativeLookAheadChanged = true;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11141;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Single-token test on the current lookahead only, with no further tokens read.
		/// </summary>
		private static bool IsNotNextToken11034(IParserState parserState)
		{
			return (parserState.TokenReader.LookAheadToken.Id != 11034);
		}

		private static bool AreNextTokens11040And11045(IParserState parserState)
		{
			ITokenReader tr = parserState.TokenReader;
			int[] expectedTokenIds = new int[2];
			expectedTokenIds[0] = 11040;
			expectedTokenIds[1] = 11045;
			return tr.AreNext(expectedTokenIds);
		}

		private bool MatchIfNextToken11098Third(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Delegates to the identifier symbol, so this predicate accepts exactly what that symbol's
		/// CanMatch accepts for the current state.
		/// </summary>
		private bool CanMatchIdentifier(IParserState parserState)
		{
			return this.identifierSymbol.CanMatch(parserState);
		}

		private static bool AreNextTokens11046And11003(IParserState parserState)
		{
			ITokenReader tr = parserState.TokenReader;
			int[] expectedTokenIds = new int[2];
			expectedTokenIds[0] = 11046;
			expectedTokenIds[1] = 11003;
			return tr.AreNext(expectedTokenIds);
		}

		private bool MatchIfNextToken11098Fourth(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		private bool MatchIfNextToken11098Fifth(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Same shape as the 11097 predicate: a lookahead of 11029 returns true at once, otherwise
		/// the pair 11001 then 11029 must be next.
		/// </summary>
		private static bool IsNextToken11029Or11001And11029(IParserState parserState)
		{
			if ((parserState.TokenReader.LookAheadToken.Id != 11029))
			{
				ITokenReader tr = parserState.TokenReader;
				int[] expectedTokenIds = new int[2];
				expectedTokenIds[0] = 11001;
				expectedTokenIds[1] = 11029;
				return tr.AreNext(expectedTokenIds);
			}
			return true;
		}

		/// <summary>
		/// Recognises the ReDim keyword by text, because the lookahead is tested by id 11031 and
		/// then by its spelling.
		/// </summary>
		private static bool IsReDimNext(IParserState parserState)
		{
			// Any other id returns false without reading the token text.
			if ((parserState.TokenReader.LookAheadToken.Id == 11031))
			{
				// Upper-casing with the invariant culture makes the comparison case-insensitive,
				// so "ReDim", "redim" and "REDIM" all match and give the same result under any
				// current culture.
				return (parserState.TokenReader.GetTokenText(parserState.TokenReader.LookAheadToken).ToUpperInvariant() == "REDIM");
			}
			return false;
		}

		private bool MatchIfNextToken11098Sixth(IParserState state)
		{
			bool forceNegativeLookAheadChanged = false;
			int[] expectedTokenIds = new int[1];
			expectedTokenIds[0] = 11098;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Passes all three ids to IsNoneOfNext at once, with the flag set to true.
		/// </summary>
		private bool MatchIfNextTokens11098Or11064Or11106(IParserState state)
		{
			bool forceNegativeLookAheadChanged = true;
			int[] expectedTokenIds = new int[3];
			expectedTokenIds[0] = 11098;
			expectedTokenIds[1] = 11064;
			expectedTokenIds[2] = 11106;
			return IsNoneOfNext(state, forceNegativeLookAheadChanged, expectedTokenIds);
		}

		/// <summary>
		/// Both 11003/11147 predicates run the identical AreNext check on 11003 followed by 11147.
		/// </summary>
		private static bool AreNextTokens11003And11147First(IParserState parserState)
		{
			ITokenReader tr = parserState.TokenReader;
			int[] expectedTokenIds = new int[2];
			expectedTokenIds[0] = 11003;
			expectedTokenIds[1] = 11147;
			return tr.AreNext(expectedTokenIds);
		}

		private static bool AreNextTokens11003And11147Second(IParserState parserState)
		{
			ITokenReader tr = parserState.TokenReader;
			int[] expectedTokenIds = new int[2];
			expectedTokenIds[0] = 11003;
			expectedTokenIds[1] = 11147;
			return tr.AreNext(expectedTokenIds);
		}

		/// <summary>
		/// Looks two positions ahead. First the identifier-or-keyword symbol must be able to match,
		/// then the token returned by GetLookAheadToken(2) must have id 11012.
		/// </summary>
		private bool IsNamedArgumentNext(IParserState parserState)
		{
			if (this.identifierOrKeywordSymbol.CanMatch(parserState))
			{
				// The second token is examined only after CanMatch succeeds, so a lookahead that
				// cannot start an identifier or keyword returns false without it.
				return (IdOf(parserState.TokenReader.GetLookAheadToken(2)) == 11012);
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Merges the delegate part of an event declaration into the EventDeclaration produced by
		/// the declaration child.
		/// </summary>
		private class EventDeclarationTreeConstructionNode : ParentTreeConstructionNodeBase
		{
			#region Private Members

			/// <summary>
			/// Child that must produce the EventDeclaration. Any other result makes CreateNode
			/// return null.
			/// </summary>
			private ITreeConstructionNode declarationNode;
			/// <summary>
			/// Child whose result is either a type name or a node whose children are the delegate's
			/// parameters.
			/// </summary>
			private ITreeConstructionNode delegateNode;

			#endregion

			#region Constructors and Destructor

			/// <summary>
			/// The base constructor receives both children before the null checks run, because a
			/// constructor initializer executes before the body.
			/// </summary>
			public EventDeclarationTreeConstructionNode(ITreeConstructionNode declarationNode, ITreeConstructionNode delegateNode)
				: base(declarationNode, delegateNode)
			{
				if (declarationNode == null)
				{
					throw new ArgumentNullException("decl");
				}
				if (delegateNode == null)
				{
					throw new ArgumentNullException("delegateDecl");
				}
				this.declarationNode = declarationNode;
				this.delegateNode = delegateNode;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// The declaration child is built first. The delegate child is built only when that
			/// yields an EventDeclaration.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				EventDeclaration eventDeclaration = this.declarationNode.CreateNode(matches) as EventDeclaration;
				if (eventDeclaration != null)
				{
					IAstNode delegateTypeNode = this.delegateNode.CreateNode(matches);
					if (delegateTypeNode != null)
					{
						// A QualifiedName result sets DelegateType, and DelegateDeclaration is
						// then left as the declaration child produced it.
						eventDeclaration.DelegateType = delegateTypeNode as QualifiedName;
						if (eventDeclaration.DelegateType == null)
						{
							// Any non-QualifiedName result becomes a new DelegateDeclaration
							// spanning the same offsets as that result.
							DelegateDeclaration delegateDeclaration = new DelegateDeclaration();
							delegateDeclaration.StartOffset = delegateTypeNode.StartOffset;
							delegateDeclaration.EndOffset = delegateTypeNode.EndOffset;
							eventDeclaration.DelegateDeclaration = delegateDeclaration;
							if (delegateTypeNode.HasChildren)
							{
								foreach (IAstNode child in delegateTypeNode.Children)
								{
									// Only ParameterDeclaration children are copied into
									// Parameters, in order. Other child kinds are skipped.
									ParameterDeclaration declaration = child as ParameterDeclaration;
									if (declaration != null)
									{
										eventDeclaration.DelegateDeclaration.Parameters.Add(declaration);
									}
								}
							}
						}
					}
					else
					{
						// When the delegate child yields null, the event still gets an empty
						// DelegateDeclaration rather than none.
						eventDeclaration.DelegateDeclaration = new DelegateDeclaration();
					}
				}
				return eventDeclaration;
			}

			#endregion
		}

		/// <summary>
		/// Builds a statement from a left part and a right part. The right part may be a whole
		/// expression statement, and the left part may be an invocation standing alone.
		/// </summary>
		private class ExpressionStatementTreeConstructionNode : ParentTreeConstructionNodeBase
		{
			#region Private Members

			private ITreeConstructionNode leftNode;
			private ITreeConstructionNode rightNode;

			#endregion

			#region Constructors and Destructor

			public ExpressionStatementTreeConstructionNode(ITreeConstructionNode leftNode, ITreeConstructionNode rightNode)
				: base(leftNode, rightNode)
			{
				if (leftNode == null)
				{
					throw new ArgumentNullException("leftExpression");
				}
				if (rightNode == null)
				{
					throw new ArgumentNullException("rightExpression");
				}
				this.leftNode = leftNode;
				this.rightNode = rightNode;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// The right child is tried first. The left child is used differently depending on what
			/// the right child produced.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				ExpressionStatement expressionStatement = this.rightNode.CreateNode(matches) as ExpressionStatement;
				if (expressionStatement != null)
				{
					// Only when the statement wraps an AssignmentExpression is the left child
					// built and placed as its LeftExpression. Any other expression kind leaves the
					// statement as the right child built it.
					AssignmentExpression assignmentExpression = expressionStatement.Expression as AssignmentExpression;
					if (assignmentExpression != null)
					{
						// If the left child does not yield an Expression, the cast gives null and
						// LeftExpression is set to null.
						assignmentExpression.LeftExpression = this.leftNode.CreateNode(matches) as Expression;
					}
					return expressionStatement;
				}

				// Fallback when the right child yields no ExpressionStatement: a left-side
				// InvocationExpression is wrapped as a statement.
				InvocationExpression invocationExpression = this.leftNode.CreateNode(matches) as InvocationExpression;
				if ((matches != null) && (invocationExpression != null))
				{
					// The new statement takes its offsets from the whole match collection, not
					// from the invocation, which is why matches must be non-null here.
					return new ExpressionStatement()
					{
						StartOffset = new int?(matches.StartOffset), EndOffset = new int?(matches.EndOffset), Expression = invocationExpression
					};
				}
				// Reached when neither path applies, for example when the left child yields a
				// non-invocation expression.
				return null;
			}

			#endregion
		}

		/// <summary>
		/// Adds one attribute argument to the method declaration produced by the method child.
		/// </summary>
		private class AttributeArgumentTreeConstructionNode : ParentTreeConstructionNodeBase
		{
			#region Private Members

			private ITreeConstructionNode argumentNode;
			private ITreeConstructionNode methodNode;

			#endregion

			#region Constructors and Destructor

			/// <summary>
			/// The parameter order is methodNode and then argumentNode, and the base receives them
			/// in that order.
			/// </summary>
			public AttributeArgumentTreeConstructionNode(ITreeConstructionNode methodNode, ITreeConstructionNode argumentNode)
				: base(methodNode, argumentNode)
			{
				if (methodNode == null)
				{
					throw new ArgumentNullException("attributeArgumentList");
				}
				if (argumentNode == null)
				{
					throw new ArgumentNullException("targetConstructor");
				}
				this.methodNode = methodNode;
				this.argumentNode = argumentNode;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// The argument lands on the first attribute of the first attribute section. With no
			/// section or no attribute, it is dropped and the method is returned unchanged.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				MethodDeclaration methodDeclaration = this.methodNode.CreateNode(matches) as MethodDeclaration;
				if (methodDeclaration != null)
				{
					AttributeArgument attributeArgument = this.argumentNode.CreateNode(matches) as AttributeArgument;
					if (attributeArgument != null)
					{
						AttributeSection attributeSection = methodDeclaration.AttributeSections.FirstOrDefault<AttributeSection>();
						if (attributeSection != null)
						{
							Attribute attribute = attributeSection.Attributes.FirstOrDefault<Attribute>();
							if (attribute != null)
							{
								attribute.Arguments.Add(attributeArgument);
							}
						}
					}
				}
				// Null when the method child yields something other than a MethodDeclaration.
				return methodDeclaration;
			}

			#endregion
		}

		/// <summary>
		/// Same merging as for event declarations, but it requires the declaration child to yield
		/// an InterfaceEventDeclaration.
		/// </summary>
		private class InterfaceEventDeclarationTreeConstructionNode : ParentTreeConstructionNodeBase
		{
			#region Private Members

			private ITreeConstructionNode declarationNode;
			private ITreeConstructionNode delegateNode;

			#endregion

			#region Constructors and Destructor

			public InterfaceEventDeclarationTreeConstructionNode(ITreeConstructionNode declarationNode, ITreeConstructionNode delegateNode)
				: base(declarationNode, delegateNode)
			{
				if (declarationNode == null)
				{
					throw new ArgumentNullException("decl");
				}
				if (delegateNode == null)
				{
					throw new ArgumentNullException("delegateDecl");
				}
				this.declarationNode = declarationNode;
				this.delegateNode = delegateNode;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Follows the same three outcomes: a QualifiedName sets DelegateType, another node
			/// becomes a DelegateDeclaration carrying its ParameterDeclaration children, and null
			/// gives an empty DelegateDeclaration.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches)
			{
				InterfaceEventDeclaration eventDeclaration = this.declarationNode.CreateNode(matches) as InterfaceEventDeclaration;
				if (eventDeclaration != null)
				{
					IAstNode delegateTypeNode = this.delegateNode.CreateNode(matches);
					if (delegateTypeNode != null)
					{
						eventDeclaration.DelegateType = delegateTypeNode as QualifiedName;
						if (eventDeclaration.DelegateType == null)
						{
							DelegateDeclaration delegateDeclaration = new DelegateDeclaration();
							delegateDeclaration.StartOffset = delegateTypeNode.StartOffset;
							delegateDeclaration.EndOffset = delegateTypeNode.EndOffset;
							eventDeclaration.DelegateDeclaration = delegateDeclaration;
							if (delegateTypeNode.HasChildren)
							{
								foreach (IAstNode child in delegateTypeNode.Children)
								{
									ParameterDeclaration declaration = child as ParameterDeclaration;
									if (declaration != null)
									{
										eventDeclaration.DelegateDeclaration.Parameters.Add(declaration);
									}
								}
							}
						}
					}
					else
					{
						eventDeclaration.DelegateDeclaration = new DelegateDeclaration();
					}
				}
				return eventDeclaration;
			}

			#endregion
		}

		private partial class JoinQueryOperatorTreeConstructionNode : ParentTreeConstructionNodeBase
		{
			#region Constructors and Destructor

			/// <summary>
			/// This part only checks the single child for null, and that happens after it has been
			/// passed to the base constructor.
			/// </summary>
			public JoinQueryOperatorTreeConstructionNode(ITreeConstructionNode treeConstructionNode)
				: base(treeConstructionNode)
			{
				if (treeConstructionNode == null)
				{
					throw new ArgumentNullException("treeConstructionNode");
				}
			}

			#endregion
		}
	}
}
