/*
 * Supplies the look-ahead predicates and one semantic check that the C# grammar uses to choose
 * between competing parses. Each predicate takes the parser state and reads token ids from its
 * token reader, and some also read the nodes already matched by the AST node builder, then return
 * whether a given construct lies ahead. A one-token-ahead check tests the current token with
 * identifierNonTerminal.CanMatch and then the token at look-ahead position 2. Predicates that scan
 * further wrap the scan in Push and Pop inside a finally block, so the reader's position is the
 * same on return whatever the outcome.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using System;
	using System.Linq;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Products.Text.Addons.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;

	/// <summary>
	///	Defines a grammar used by the <see cref="CSharpParser" />.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase {
		/// <summary>
		/// Token texts checked by onIsKeywordLambdaAfterNext when the current token has id 10026; a
		/// text not in this array rejects the lambda.
		/// </summary>
		private static readonly string[] keywordLambdaTexts = { "", "", "", "", "", "", "" };
		/// <summary>
		/// Takes the last match accepted by IsConstraintClauseMatch. After the first child whose
		/// value is "new", it reports an error against that child for each child that follows. A
		/// clause with no such child, or with it last, reports nothing.
		/// </summary>
		private void onConstructorConstraintOrder(IParserState state) {
		  // The predicate delegate is created on first use and kept in
		  // constraintClauseMatchPredicate, so later calls reuse it.
		  var match = state.AstNodeBuilder.Matches.LastOrDefault(constraintClauseMatchPredicate ?? (constraintClauseMatchPredicate = new Func<IAstNodeMatch, bool>(IsConstraintClauseMatch)));
		  if (match == null) return;
		  if (match.Node == null) return;
		  if (!match.Node.HasChildren) return;
		  IAstNode constraintNode = null;
		  foreach (var node in match.Node.Children) {
		    // Only the first "new" child is kept; a later "new" counts as a following child and
		    // causes a report.
		    if (constraintNode == null && node.Value == "new") {
		      constraintNode = node;
		      continue;
		    }
		    if (constraintNode == null) continue;
		    // For example, children new, A, B give two reports, both pointing at the new node.
		    DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorConstructorConstraintOrder), constraintNode);
		  }
		}
		private bool onIsContextualKeywordAsyncAfterNext(IParserState state) {
		  if (!identifierNonTerminal.CanMatch(state)) return false;
		  // True only when the current token can start an identifier and the token after it has id
		  // 10010.
		  if (IdOf(state.TokenReader.GetLookAheadToken(2)) != 10010) return false;
		  return true;
		}
		private bool onIsCppCliObjectReference(IParserState state) {
		  // For id 10002 the result rests on the first match: it must be a QualifiedName with at
		  // least one array rank specifier. Id 10004 is accepted outright and any other id is
		  // rejected.
		  switch (state.TokenReader.LookAheadToken.Id) {
		    case 10002:
		      if (state.AstNodeBuilder.Matches.Count == 0) return false;
		      var expression = state.AstNodeBuilder.Matches.FirstOrDefault().Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName;
		      if (expression == null) return false;
		      if (expression.ArrayRankSpecifiers.Count == 0)return false;
		      return true;
		    case 10004:
		      return true;
		  }
		  return false;
		}
		private bool onIsAssignmentNext(IParserState state) {
		  // Needs a first match with a node, an accepted operator token ahead, and a node that is
		  // not one of the excluded expression kinds.
		  if (state.AstNodeBuilder.Matches.Count == 0) return false;
		  var node = state.AstNodeBuilder.Matches.First().Node;
		  if (node == null) return false;
		  var tokenId = state.TokenReader.LookAheadToken.Id;
		  // Accepted look-ahead is id 10135, any id from 10147 to 10155 inclusive, or the pair
		  // 10137 then 10146. For example, 10150 passes the range test, while 10146 alone does
		  // not.
		  if (tokenId != 10135 && (tokenId < 10147 || tokenId > 10155) && !state.TokenReader.AreNext(new int[] { 10137, 10146 })) return false;
		  // Nodes of these kinds, and QueryExpression below, give false even when an operator
		  // token follows.
		  if (node is ConditionalExpression || node is BinaryOperatorExpression || node is TryCastExpression || node is IsTypeOfExpression || node is LambdaExpression) return false;
		  return !(node is QueryExpression);
		}
		private bool onIsKeywordLambdaAfterNext(IParserState state) {
		  // Id 10026 passes only if its text is in keywordLambdaTexts, and a null text fails. Ids
		  // 10048 and 10080 pass with no text check. The token at position 2 must then have id
		  // 10010.
		  switch (state.TokenReader.LookAheadToken.Id) {
		    case 10026:
		      var text = state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken);
		      if (text == null) return false;
		      if (Array.IndexOf(keywordLambdaTexts, text) < 0) return false;
		      break;
		    case 10048:
		    case 10080:
		      break;
		    default:
		      return false;
		  }
		  return IdOf(state.TokenReader.GetLookAheadToken(2)) == 10010;
		}
		/// <summary>
		/// Scans speculatively for id 10006, a type matched by TryMatchType, id 10007, then a token
		/// the named non-terminal can start. If the grammar has no such non-terminal, the result is
		/// false.
		/// </summary>
		private bool onIsCastExpressionNext(IParserState state) {
		  var reader = state.TokenReader;
		  if (reader.LookAheadToken.Id != 10006) return false;
		  reader.Push();
		  try {
		    reader.Advance();
		    if (!this.TryMatchType(state)) return false;
		    if (IdOf(reader.LookAheadToken) != 10007) return false;
		    reader.Advance();
		    NonTerminal nonTerminal;
		    if (!state.Parser.Grammar.NonTerminals.TryGetValue("", out nonTerminal)) return false;
		    return nonTerminal.CanMatch(state);
		  }
		  finally {
		    // Restores the reader position on every return path, including the early false
		    // returns.
		    reader.Pop();
		  }
		}
		private bool onIsNonTerminalNext(IParserState state) {
		  // An identifier followed by id 10060 is ruled out before the named non-terminal is
		  // consulted; if GetNonTerminals yields none, the result is false.
		  if (identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10060) return false;
		  var nonTerminal = DotNetGrammarBase.GetNonTerminals(state, new string[] { "" }).FirstOrDefault();
		  if (nonTerminal == null) return false;
		  return nonTerminal.CanMatch(state);
		}
		private bool onIsInvocationAfterNext(IParserState state) {
		  if (!identifierNonTerminal.CanMatch(state)) return false;
		  return IdOf(state.TokenReader.GetLookAheadToken(2)) == 10006;
		}
		private bool onIsContextualKeywordAfterNext(IParserState state) {
		  if (state.TokenReader.LookAheadToken.Id != 10050) return false;
		  return state.TokenReader.GetTokenText(state.TokenReader.GetLookAheadToken(2)) == "";
		}
		private bool onIsCppCliDynamicCastAfterNext(IParserState state) {
		  if (!identifierNonTerminal.CanMatch(state)) return false;
		  // True when an identifier is followed by any of ids 10003, 10009, 10011 or 10135.
		  switch (IdOf(state.TokenReader.GetLookAheadToken(2))) {
		    case 10003:
		    case 10009:
		    case 10011:
		    case 10135: return true;
		  }
		  return false;
		}
		private bool onIsContextualKeywordPairAfterNext(IParserState state) {
		  // Needs id 10004 now; the following token's text is compared against two fixed texts,
		  // and a null text gives false.
		  if (state.TokenReader.LookAheadToken.Id != 10004) return false;
		  var text = state.TokenReader.GetTokenText(state.TokenReader.GetLookAheadToken(2));
		  if (text == null) return false;
		  return (text == "") || (text == "");
		}
		private bool onIsSingleGreaterThanNext(IParserState state) {
		  if (state.TokenReader.LookAheadToken.Id != 10137) return false;
		  // Tells a lone 10137 apart from the 10137, 10146 pair that onIsAssignmentNext accepts as
		  // an operator.
		  return !state.TokenReader.AreNext(new int[] { 10137, 10146 });
		}
		/// <summary>
		/// Fails at end of input before LookAheadToken is read; otherwise only id 10003 is
		/// rejected.
		/// </summary>
		private bool onIsCppCliDynamicCast(IParserState state) => !state.TokenReader.IsAtEnd && state.TokenReader.LookAheadToken.Id != 10003;
		private bool onIsImplicitLambdaParameterNext(IParserState state) {
		  if (!identifierNonTerminal.CanMatch(state)) return false;
		  // An identifier followed by id 10007 or 10009; onIsLambdaExpressionNext uses this to
		  // pick its untyped-parameter branch.
		  switch (IdOf(state.TokenReader.GetLookAheadToken(2))) {
		    case 10007:
		    case 10009: return true;
		  }
		  return false;
		}
		private bool onIsLambdaExpressionNext(IParserState state) {
		  var reader = state.TokenReader;
		  // Accepts an identifier directly followed by id 10014. Otherwise it scans a parameter
		  // list between ids 10006 and 10007 that is followed by 10014.
		  if (identifierNonTerminal.CanMatch(state)) return IdOf(reader.GetLookAheadToken(2)) == 10014;
		  if (reader.LookAheadToken.Id != 10006) return false;
		  reader.Push();
		  try {
		    reader.Advance();
		    // An empty list, 10006 then 10007, skips straight to the closing check.
		    if (IdOf(reader.LookAheadToken) != 10007) {
		      if (onIsImplicitLambdaParameterNext(state)) {
		        if (identifierNonTerminal.CanMatch(state)) {
		          reader.Advance();
		          // Each 10009 separator must be followed by another identifier; for tokens a
		          // 10009 b, the loop ends at the token after b.
		          while (IdOf(reader.LookAheadToken) == 10009) {
		            reader.Advance();
		            if (!identifierNonTerminal.CanMatch(state)) return false;
		            reader.Advance();
		          }
		        }
		      }
		      else {
		        var modifierId = IdOf(reader.LookAheadToken);
		        // One optional leading token of id 10072 or 10079 is skipped before each typed
		        // parameter's type.
		        if (modifierId == 10072 || modifierId == 10079) reader.Advance();
		        if (!this.TryMatchType(state)) return false;
		        if (!identifierNonTerminal.CanMatch(state)) return false;
		        reader.Advance();
		        while (IdOf(reader.LookAheadToken) == 10009) {
		          reader.Advance();
		          modifierId = IdOf(reader.LookAheadToken);
		          if (modifierId == 10072 || modifierId == 10079) reader.Advance();
		          if (!this.TryMatchType(state)) return false;
		          if (!identifierNonTerminal.CanMatch(state)) return false;
		          reader.Advance();
		        }
		      }
		    }
		    // Both branches meet here: the list must close with 10007 and be followed by 10014.
		    if (IdOf(reader.LookAheadToken) != 10007) return false;
		    reader.Advance();
		    return IdOf(reader.LookAheadToken) == 10014;
		  }
		  finally {
		    reader.Pop();
		  }
		}
		private bool onIsQualifiedNameAfterNext(IParserState state) {
		  if (!identifierNonTerminal.CanMatch(state)) return false;
		  return IdOf(state.TokenReader.GetLookAheadToken(2)) == 10010;
		}
		private bool onIsParameterNext(IParserState state) {
		  // True when a type, or a single token of id 10123 in its place, is followed by something
		  // the identifier non-terminal can match; the position is restored afterward.
		  state.TokenReader.Push();
		  try {
		    if (state.TokenReader.LookAheadToken.Id == 10123) {
		      state.TokenReader.Advance();
		    }
		    else if (!this.TryMatchType(state)) {
		      return false;
		    }
		    return identifierNonTerminal.CanMatch(state);
		  }
		  finally {
		    state.TokenReader.Pop();
		  }
		}
	}
}
