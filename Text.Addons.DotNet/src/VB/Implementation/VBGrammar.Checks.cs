/*
 * Validation steps run while Visual Basic source is parsed. Each one reads the parser state: the
 * current and lookahead tokens, or the most recent AST node match. Problems are reported as parse
 * errors through that state rather than thrown. The checks cover Option statement names and
 * values, the order of option, imports and global attribute statements in a statements block, and
 * type arguments on the last identifier of an interface member specifier. They share no fields, so
 * each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using SR = QuaneniaSoftware.Products.Text.Addons.DotNet.SR;
using LLParserSR = QuaneniaSoftware.Products.Text.LLParser.SR;
using LLParserSRName = QuaneniaSoftware.Products.Text.LLParser.SRName;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents the Visual Basic .NET grammar.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase {
		#region Methods

		#region CheckOptionStatement

		/// <summary>
		/// Treats the current token as the option name and the lookahead token as its value. Both
		/// are upper-cased with the invariant culture before comparison, so a match succeeds only
		/// when the VBLanguage constants are upper-case.
		/// </summary>
		private void CheckOptionStatement(IParserState /*!*/ state) {
			// With no current token there is nothing to check, and no error is reported.
			if (state.TokenReader.Token == null) return;
			
			string tokenText = state.TokenReader.GetTokenText(state.TokenReader.Token).ToUpperInvariant();

			if (tokenText == VBLanguage.CompareValue) {
				// When GetTokenText yields null, valueText stays null, matches neither allowed
				// value, and the error below is reported.
				string valueText = state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken)?.ToUpperInvariant();
				if (valueText == VBLanguage.BinaryValue) return;
				if (valueText == VBLanguage.TextValue) return;
				// The error is placed on the option name token, not on the invalid value, and the
				// message lists the two allowed values.
				state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, VBLanguage.CompareValue, VBLanguage.BinaryValue, VBLanguage.TextValue), state.TokenReader.Token);
				return;
			}
			else if (tokenText == VBLanguage.ExplicitValue) {
				string valueText = state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken)?.ToUpperInvariant();
				if (valueText == VBLanguage.OnValue) return;
				if (valueText == VBLanguage.OffValue) return;
				state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, VBLanguage.ExplicitValue, VBLanguage.OnValue, VBLanguage.OffValue), state.TokenReader.Token);
				return;
			}
			else if (tokenText == VBLanguage.InferValue) {
				string valueText = state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken)?.ToUpperInvariant();
				if (valueText == VBLanguage.OnValue) return;
				if (valueText == VBLanguage.OffValue) return;
				state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, VBLanguage.InferValue, VBLanguage.OnValue, VBLanguage.OffValue), state.TokenReader.Token);
				return;
			}
			else if (tokenText == VBLanguage.StrictValue) {
				string valueText = state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken)?.ToUpperInvariant();
				if (valueText == VBLanguage.OnValue) return;
				if (valueText == VBLanguage.OffValue) return;
				state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, VBLanguage.StrictValue, VBLanguage.OnValue, VBLanguage.OffValue), state.TokenReader.Token);
				return;
			}

			// Reached only when the name matched none of the four known options.
			state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionNameInvalid), state.TokenReader.Token);
		}
		#endregion
		#region CheckStatementOrder

		/// <summary>
		/// Validates the order of the option, imports and global attribute statements.
		/// </summary>
		/// <param name="state">An <see cref="IParserState"/> instance.</param>
		private void CheckStatementOrder(IParserState /*!*/ state) {
			// The statements block is taken from the node of the last match. An empty match list
			// means there is nothing to order.
			IList<IAstNodeMatch> matches = state.AstNodeBuilder.Matches;
			if (matches.Count <= 0) return;

			IAstNode statementsBlockNode = matches[matches.Count - 1].Node;
			if (!statementsBlockNode.HasChildren) 
				return;
			
			// Ranks statement keywords: 0 is Option, 1 is Imports, 2 is a global attribute, and 3
			// to 8 are declarations, which the switch treats alike. The default comparer is
			// case-sensitive, and keywords not listed are skipped.
			var importsStatementIds = new Dictionary<string, int>(9) {
				{ VBLanguage.OptionKeyword, 0 }, 
				{ VBLanguage.ImportsKeyword, 1 }, 
				{ VBLanguage.AttributeKeyword, 2 }, 
				{ VBLanguage.EnumKeyword, 3 }, 
				{ VBLanguage.InterfaceKeyword, 4 }, 
				{ VBLanguage.ModuleKeyword, 5 }, 
				{ VBLanguage.ClassKeyword, 6 }, 
				{ VBLanguage.StructureKeyword, 7 }, 
				{ VBLanguage.DelegateKeyword, 8 }, 
			};
			
			// Each flag records that a statement of a later category has been seen. For example,
			// Imports followed by Option sets afterOptions, and the Option then reports an error.
			// Two Option statements in a row report nothing, because case 0 sets no flag.
			bool afterOptions = false;
			bool afterImports = false;
			bool afterAttributes = false;

			for (int i = 0; i < statementsBlockNode.Children.Count; i++) {
				IAstNode astNode = statementsBlockNode.Children[i];
				
				// A node without a start offset cannot be turned into a text position, so it is
				// ignored.
				int? offset = astNode.StartOffset;
				if (!offset.HasValue)
					continue;

				string tokenText = astNode.Value;
				if (tokenText == null)
					continue;

				int value;
				if (!importsStatementIds.TryGetValue(tokenText, out value))
					continue;

				switch (value) {
					case 0:
						if (afterOptions) {
							// Converts the offset to a line and character, and marks a single-line
							// range the length of the keyword.
							TextPosition tokenPosition = state.TokenReader.OffsetToPosition(offset.Value);
							state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionStatementOrder), new TextPositionRange(tokenPosition.Line, tokenPosition.Character, tokenPosition.Line, tokenPosition.Character + VBLanguage.OptionKeyword.Length)));
						}
						
						break;
					case 1:
						// Reaching Imports means Option may no longer follow. The same flag stays
						// set by every later category.
						afterOptions = true;

						if (afterImports) {
							TextPosition tokenPosition = state.TokenReader.OffsetToPosition(offset.Value);
							state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorImportsStatementOrder), new TextPositionRange(tokenPosition.Line, tokenPosition.Character, tokenPosition.Line, tokenPosition.Character + VBLanguage.ImportsKeyword.Length)));
						}
						
						break;
					case 2:
						afterOptions = true;
						afterImports = true;

						if (afterAttributes) {
							TextPosition tokenPosition = state.TokenReader.OffsetToPosition(offset.Value);
							state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorGlobalAttributeOrder), new TextPositionRange(tokenPosition.Line, tokenPosition.Character, tokenPosition.Line, tokenPosition.Character + VBLanguage.ImportsKeyword.Length)));
						}
						
						break;
					default:
						// Any declaration closes all three preceding sections. For example, Class
						// followed by Imports reports an Imports order error.
						afterOptions = true;
						afterImports = true;
						afterAttributes = true;
						
						break;
				}
			}
		}
		#endregion
		#region CheckInterfaceMemberSpecifierAlias

		private void CheckInterfaceMemberSpecifierAlias(IParserState /*!*/ state) {
			// Examines only the most recent match. Its node must be a QualifiedName with
			// identifiers, otherwise the check returns quietly.
			IAstNodeMatch match = state.AstNodeBuilder.Matches.LastOrDefault<IAstNodeMatch>();
			if (match == null) return;

			QualifiedName qualifiedName = match.Node as QualifiedName;
			if (qualifiedName == null) return;
			if (!qualifiedName.HasIdentifiers) return;

			if ((qualifiedName.Identifiers.Count < 1) || qualifiedName.Identifiers.Last<SimpleName>().HasTypeArguments) {
				// The error covers the whole qualified name, and the message names the interface
				// member specifier as the context.
				DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, LLParserSR.GetString(LLParserSRName.ParseErrorTypeArgumentsNotAllowed, SR.GetString(SRName.VBInterfaceMemberSpecifierErrorAlias)), qualifiedName);
			}
		}
		#endregion
		#endregion
	}
}
