/*
 * Grammar callbacks that check declarations while parsing C#: each reads parser state, inspects an
 * AST node from the builder's match collection and reports parse errors without changing the tree.
 * Most take the last match and place the error at that node's start offset, converted to a line
 * and character by the token reader. The directive-order check walks the children of the last
 * matched node and uses the shared directives map to rank each child's text. The core-type check
 * combines two matches, a type taken from the first match and a kind taken from the last.
 */
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>Represents the grammar used to handle CSharp operations.</summary>
	public partial class CSharpGrammar : DotNetGrammarBase {

		// Check interface property accessors
		void CheckInterfacePropertyAccessors(IParserState state) {
			// Only the most recent match is inspected; with no matches, nothing is checked.
			if (state.AstNodeBuilder.Matches.LastOrDefault() is IAstNodeMatch match) {
				if (match.Node is InterfacePropertyDeclaration interfaceProperty) {
					if (interfaceProperty.HasAccessors) {
						// Holds the accessor kinds seen so far, so a repeated kind (a second get
						// after get, set) is reported at the repeat while the first stays valid.
						List<AccessorKind> list = new List<AccessorKind>();
						foreach (InterfaceAccessorDeclaration accessor in interfaceProperty.Accessors) {
							// Null accessors are skipped and never count as defined.
							if (accessor == null) {
								continue;
							}
							if (list.Contains(accessor.Kind)) {
								TextPosition startPosition = state.TokenReader.OffsetToPosition(accessor.StartOffset.Value);
								// The highlighted width is the length of the kind's enum name as
								// text.
								state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorAlreadyDefined), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + accessor.Kind.ToString().Length)));
							} else {
								list.Add(accessor.Kind);
							}
						}
					} else {
						// A property with no accessors gets a one-character error at its start.
						TextPosition startPosition = state.TokenReader.OffsetToPosition(interfaceProperty.StartOffset.Value);
						state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorRequired), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + 1)));
					}
				}
			}
		}

		void CheckMemberDeclarator(IParserState state) {
			// The last match satisfying h is checked.
			if (state.AstNodeBuilder.Matches.LastOrDefault(h) is IAstNodeMatch match) {
				// Only member access, simple name and assignment nodes are accepted; a null node
				// passes without an error.
				if ((match.Node != null) && !(match.Node is MemberAccess) && !(match.Node is SimpleName) && !(match.Node is AssignmentExpression))
				{
					TextPosition startPosition = state.TokenReader.OffsetToPosition(match.Node.StartOffset.Value);
					state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorMemberDeclaratorInvalid), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + 1)));
				}
			}
		}

		// Check required parse order
		void CheckOrderExternAliasDirective(IParserState state) {
			IAstNode offsetContext = null;
			bool externAliasDirectiveDisallowed = false;
			bool usingDirectiveDisallowed = false;

			int order;
			IAstNodeMatchCollection matches = state.AstNodeBuilder.Matches;
			if (matches.Count > 0) {
				// Only the last match's node is used as the context whose children are scanned in
				// order.
				offsetContext = matches[matches.Count - 1].Node;
			}
			if (offsetContext == null) {
				return;
			}
			if (offsetContext.HasChildren) {
				for (int index = 0; index < offsetContext.Children.Count; index++) {
					IAstNode item = offsetContext.Children[index];
					// Children without a start offset cannot be positioned, so they are skipped
					// and leave both flags unchanged.
					if (!item.StartOffset.HasValue) {
						continue;
					}
					int startOffset = item.StartOffset.Value;
					// Children whose text is not a key in directives are ignored; the flags record
					// which earlier ranks now forbid later ones.
					if ((item.Value is string text) && directives.TryGetValue(text, out order)) {
						switch (order) {
							case 0:
								if (externAliasDirectiveDisallowed)
								{
									TextPosition startPosition = state.TokenReader.OffsetToPosition(startOffset);
									// Rank 0 is reported once any rank from 1 to 7 came before it,
									// so children ranked 1 then 0 report the second. The width is
									// the length of the key mapped to 0, and First throws if no
									// key maps to 0.
									state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorExternAliasDirectiveOrder), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + directives.First(x => x.Value == 0).Key.Length)));
								}
								break;
							case 1:
								// A rank-1 child forbids later rank-0 children but is itself
								// reported only after a rank 2 to 7 child, so children ranked 2
								// then 1 report the second.
								externAliasDirectiveDisallowed = true;
								if (usingDirectiveDisallowed)
								{
									TextPosition startPosition = state.TokenReader.OffsetToPosition(startOffset);
									state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUsingDirectiveOrder), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + directives.First(x => x.Value == 1).Key.Length)));
								}
								break;
							case 2:
							case 3:
							case 4:
							case 5:
							case 6:
							case 7:
								externAliasDirectiveDisallowed = true;
								usingDirectiveDisallowed = true;
								break;
						}
					}
				}
			}
		}

		// Check unary operator declaration parameter count
		void CheckOperatorDeclaration(IParserState state) {
			if (state.AstNodeBuilder.Matches.LastOrDefault() is IAstNodeMatch match) {
				if (match.Node is OperatorDeclaration operatorDeclaration) {
					// The listed kinds must have exactly one parameter, so PostIncrement declared
					// with two is reported; other kinds are not checked here.
					switch (operatorDeclaration.Operator) {
						case OperatorKind.PostIncrement:
						case OperatorKind.PostDecrement:
						case OperatorKind.Negation:
						case OperatorKind.OnesComplement:
						case OperatorKind.IsTrue:
						case OperatorKind.IsFalse:
							if (operatorDeclaration.Parameters.Count != 1) {
								TextPosition startPosition = state.TokenReader.OffsetToPosition(operatorDeclaration.StartOffset.Value);
								// The range width comes from this literal's length, 18 characters.
								state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUnaryOperatorDeclarationParameterCount), new TextPositionRange(startPosition.Line, startPosition.Character, startPosition.Line, startPosition.Character + "InvalidDeclaration".Length)));
							}
							break;
					}
				}
			}
		}

		// Check that a pointer type isn't created with an alias
		void CheckPointerType(IParserState state) {
			if (state.AstNodeBuilder.Matches.LastOrDefault() is IAstNodeMatch match) {
				if (match.Node is QualifiedName qualifiedName) {
					// The error fires only when PointerLevel is 0 and is placed on the current
					// token's range, not on the name.
					if (qualifiedName.PointerLevel == 0) {
						state.ReportError(new ParseError(ParseErrorLevel.Error, QuaneniaSoftware.Products.Text.LLParser.SR.GetString((QuaneniaSoftware.Products.Text.LLParser.SRName)32, SR.GetString(SRName.CSharpPointerTypeErrorAlias)), state.TokenReader.Token.PositionRange));
					}
				}
			}
		}

		// Check that a core type declaration is not void
		void CheckCoreTypeDeclaration(IParserState state) {
			IAstNodeMatch typeMatch;
			IAstNodeMatch kindMatch;
			// The type comes from the first match satisfying g and the kind from the last
			// satisfying f; both must exist and the kind node must be non-null.
			if ((typeMatch = state.AstNodeBuilder.Matches.FirstOrDefault(g)) != null && (kindMatch = state.AstNodeBuilder.Matches.LastOrDefault(f)) != null && kindMatch.Node != null) {
				if (typeMatch.Node is QualifiedName qn) {
					// Only a name whose text is exactly void is checked.
					if (qn.ToString() == "void") {
						string value = kindMatch.Node.Value;
						// The kind's value picks the message; values other than field, property,
						// indexer or operator report nothing.
						if (value == "field") {
							QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, SR.GetString(QuaneniaSoftware.Products.Text.Addons.DotNet.SRName.CSharpParseErrorFieldVoidTypeInvalid), qn);
						} else if ((value == "property") || (value == "indexer")) {
							QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, SR.GetString(QuaneniaSoftware.Products.Text.Addons.DotNet.SRName.CSharpParseErrorPropertyVoidTypeInvalid), qn);
						} else if (value == "operator") {
							QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, SR.GetString(QuaneniaSoftware.Products.Text.Addons.DotNet.SRName.CSharpParseErrorOperatorVoidTypeInvalid), qn);
						}
					}
				}
			}
		}
	}
}
