#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;

#pragma warning disable 0219 //// Allow unused variables

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Defines the grammar for the C# language.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class CSharpGrammar : DotNetGrammarBase {
		
		/// <summary>
		/// Checks a statement expression.
		/// </summary>
		/// <param name="state">An <see cref="IParserState"/> that contains state information relevant to the current parse session.</param>
		private void chkStatementExpression(IParserState state) {
			// The last match is the statement's expression; one that is not a call, assignment,
			// object creation, increment or decrement is reported.
			IAstNodeMatch match = state.AstNodeBuilder.Matches.LastOrDefault();
			if ((match != null) && (match.Node != null)) {
				// Calls, object creations and assignments are accepted as statements on their own.
				if ((match.Node is InvocationExpression) || (match.Node is ObjectCreationExpression) || (match.Node is AssignmentExpression))
					return;
				
				UnaryOperatorExpression unaryOperatorExpression = match.Node as UnaryOperatorExpression;
				if (unaryOperatorExpression != null) {
					// Only increments and decrements are allowed as unary statements; other unary
					// operators fall through to the error below.
					switch (unaryOperatorExpression.Operator) {
						case OperatorKind.PreIncrement:
						case OperatorKind.PreDecrement:
						case OperatorKind.PostIncrement:
						case OperatorKind.PostDecrement:
							return;
					}
				}
				
				// The error marks a one-character range at the start of the expression,
				// which keeps the squiggle short even for a long expression.
				TextPosition position = state.TokenReader.OffsetToPosition(match.Node.StartOffset.Value);
				state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorStatementExpressionInvalid), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
			}
		}
		
		/// <summary>
		/// Checks a constructor's name.
		/// </summary>
		/// <param name="state">An <see cref="IParserState"/> that contains state information relevant to the current parse session.</param>
		private void chkConstructorName(IParserState state) {
			// The first simple name among the matches is taken as the containing type's name, and
			// every constructor in the body is compared against it.
			IAstNodeMatch match = state.AstNodeBuilder.Matches.FirstOrDefault(m => m.Node is SimpleName);
			if (match != null) {
				SimpleName containerName = match.Node as SimpleName;
				if (containerName != null) {
					// The structure body is expected to be the last match, so this check must run
					// after the body has been built.
					IAstNodeMatch lastMatch = state.AstNodeBuilder.Matches.LastOrDefault();
					if (lastMatch != null) {
						StructureBody body = lastMatch.Node as StructureBody;
						if ((body != null) && body.HasMembers) {
							foreach (IAstNode member in body.Members) {
								ConstructorDeclaration constructorDeclaration = member as ConstructorDeclaration;
								if (constructorDeclaration != null) {
									if (constructorDeclaration.Name != null) {
										if (!containerName.Equals(constructorDeclaration.Name)) {
											ReportError(state, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorConstructorNameInvalid), constructorDeclaration.Name);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Checks the accessors for a property or event declaration.
		/// </summary>
		/// <param name="state">An <see cref="IParserState"/> that contains state information relevant to the current parse session.</param>
		private void chkDeclarationAccessors(IParserState state) {
			int nodeStartOffset = 0;
			bool nodeHasAccessors = true;
			IList<AccessorDeclaration> accessors = null;
			
			IAstNodeMatch match = state.AstNodeBuilder.Matches.LastOrDefault();
			if (match != null) {
				PropertyDeclaration propertyDeclaration = match.Node as PropertyDeclaration;
				if (propertyDeclaration != null) {
					if (propertyDeclaration.Body != null) {
						nodeStartOffset = propertyDeclaration.StartOffset.Value;
						nodeHasAccessors = propertyDeclaration.Body.HasAccessors;
						if (nodeHasAccessors) {
							accessors = propertyDeclaration.Body.Accessors;
						}
					}
				}
				else {
					EventDeclaration eventDeclaration = match.Node as EventDeclaration;
					if ((eventDeclaration != null) && (eventDeclaration.Body != null)) {
						nodeStartOffset = eventDeclaration.StartOffset.Value;
						nodeHasAccessors = eventDeclaration.Body.HasAccessors;
						if (nodeHasAccessors) {
							accessors = eventDeclaration.Body.Accessors;
							// An event with a body needs exactly two accessors; the error is
							// placed on the first declarator, so it is skipped when there are no
							// declarators.
							if ((accessors.Count != 2) && eventDeclaration.HasDeclarators && (eventDeclaration.Declarators.Count > 0)) {
								ReportError(state, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorEventAccessorsRequired), eventDeclaration.Declarators[0]);
							}
						}
					}
				}
				
				// This stays true unless a property or event body was found, so the
				// missing-accessors error only fires for a body that has no accessors, for example
				// "int P { }".
				if (!nodeHasAccessors) {
					TextPosition position = state.TokenReader.OffsetToPosition(nodeStartOffset);
					state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorRequired), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
					// Returning here skips the duplicate check, since there are no accessors to
					// compare.
					return;
				}
				
				if (accessors != null) {
					// Accessor kinds seen so far; each repeat, such as a second "get", is reported
					// on its own, with its range as long as the kind's name.
					List<AccessorKind> definedAccessorList = new List<AccessorKind>();
					foreach (AccessorDeclaration accessor in accessors) {
						// Null accessors are skipped, which can happen in incomplete code.
						if (accessor != null) {
							if (definedAccessorList.Contains(accessor.Kind)) {
								TextPosition position = state.TokenReader.OffsetToPosition(accessor.StartOffset.Value);
								state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorAlreadyDefined), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + accessor.Kind.ToString().Length)));
							}
							else {
								definedAccessorList.Add(accessor.Kind);
							}
						}
					}
				}
			}
		}
	}
}
