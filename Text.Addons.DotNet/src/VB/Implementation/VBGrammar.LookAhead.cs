/*
 * Supplies boolean lookahead predicates for the Visual Basic grammar. Each one picks between
 * alternative productions by checking upcoming token ids. Methods that scan past the first token
 * call Push on the token reader, advance, and Pop in a finally block, so every return path is
 * paired. The shorter methods use GetLookAheadToken(2) or AreNext instead. Some predicates build
 * on others: IsBlockStatementNext uses IsNoneOfNext, which uses IsEndStatementNext, while
 * IsGlobalAttributeSectionNext and IsMemberInitializerNext call IsAttributeTargetNext and
 * IsKeyModifierNext. Token ids are compared as literal integers, and some checks also compare
 * token text with strings from Module1.DecodeString.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using System;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

    /// <summary>Represents the Visual Basic grammar.</summary>
    public partial class VBGrammar : DotNetGrammarBase {

	    /// <summary>
	    /// Returns true when the lookahead opens a group with 11003 that is followed, once all
	    /// nesting closes, by 11005, or that holds 11186 at the outer level. Example: for 11003, x,
	    /// 11004, 11005, depth starts at 1 and x is skipped. Then 11004 drops depth to 0, the
	    /// reader advances and sees 11005, so the result is true.
	    /// </summary>
	    private bool IsArrayBoundsNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        if (reader.LookAheadToken.Id != 11003)
	            return false;

	        reader.Push();
	        try {
	            reader.Advance();
	            // Depth starts at 1 because the opening 11003 has just been advanced past.
	            int depth = 1;
	            while (!reader.IsAtEnd) {
	                int id = reader.LookAheadToken.Id;
	                switch (id) {
	                    // Hitting 11001 at any depth ends the scan as a non-match.
	                    case 11001:
	                        return false;
	                    // 11002 is skipped without changing depth.
	                    case 11002:
	                        break;
	                    case 11003:
	                        depth++;
	                        break;
	                    // Only the 11004 that closes the outer group looks at the token after it.
	                    // A following 11003 restarts the scan with depth 0, which the next
	                    // iteration raises to 1 again.
	                    case 11004:
	                        if (--depth > 0)
	                            break;
	                        reader.Advance();
	                        switch (IdOf(reader.LookAheadToken)) {
	                            case 11003:
	                                continue;
	                            case 11005:
	                                return true;
	                            default:
	                                return false;
	                        }
	                    // 11012 and 11186 decide the result only at the outer level; inside nested
	                    // groups they are skipped.
	                    case 11012:
	                        if (depth != 1)
	                            break;
	                        return false;
	                    case 11186:
	                        if (depth != 1)
	                            break;
	                        return true;
	                }
	                reader.Advance();
	            }
	            // Running out of tokens before a decision counts as false.
	            return false;
	        }
	        finally {
	            reader.Pop();
	        }
	    }

	    /// <summary>
	    /// Checks for 11003 followed by 11004 or 11009 through GetLookAheadToken(2), so no Push or
	    /// Pop is needed.
	    /// </summary>
	    private bool IsArrayRankSpecifierNext(IParserState state) {
	        if (state.TokenReader.LookAheadToken.Id == 11003) {
	            int nextId = IdOf(state.TokenReader.GetLookAheadToken(2));
	            return (nextId == 11004) || (nextId == 11009);
	        }
	        return false;
	    }

	    /// <summary>
	    /// Requires 11212 as the lookahead, then steps past it and hands the rest to
	    /// IsAttributeTargetNext.
	    /// </summary>
	    private bool IsGlobalAttributeSectionNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        if (reader.LookAheadToken.Id != 11212)
	            return false;

	        bool retValue;
	        reader.Push();
	        try {
	            reader.Advance();
	            retValue = this.IsAttributeTargetNext(state);
	        }
	        finally {
	            reader.Pop();
	        }
	        return retValue;
	    }

	    /// <summary>
	    /// Accepts either 11133 or a 11031 token whose text matches a decoded string. In both cases
	    /// GetLookAheadToken(2) must be 11011.
	    /// </summary>
	    private bool IsAttributeTargetNext(IParserState state) {
	        int id = IdOf(state.TokenReader.LookAheadToken);
	        if (id == 11031) {
	            // The token text is upper-cased with the invariant culture and then compared
	            // ordinally.
	            if (state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken).ToUpperInvariant() != global::Module1.DecodeString("", 2))
	                return false;
	        }
	        else if (id != 11133)
	            return false;

	        return IdOf(state.TokenReader.GetLookAheadToken(2)) == 11011;
	    }

	    /// <summary>
	    /// Matches 11160, an identifier, an optional balanced 11003/11004 group, 11057, an optional
	    /// balanced 11212/11214 group, and finally 11140. Example: 11160, id, 11057, 11140 returns
	    /// true, while a 11001 inside either group returns false.
	    /// </summary>
	    private bool IsPropertyAsNewNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        if (reader.LookAheadToken.Id != 11160)
	            return false;

	        reader.Push();
	        try {
	            reader.Advance();
	            if (!identifierSymbol.CanMatch(state))
	                return false;

	            reader.Advance();
	            if (IdOf(reader.LookAheadToken) == 11003) {
	                // The first iteration sees the opening 11003 and raises depth to 1. The loop
	                // ends just after the token that brings depth back to 0, leaving the reader on
	                // whatever follows the group.
	                int parenDepth = 0;
	                while (!reader.IsAtEnd) {
	                    int id = reader.LookAheadToken.Id;
	                    if (id == 11001)
	                        return false;
	                    if (id == 11003)
	                        parenDepth++;
	                    else if (id == 11004)
	                        parenDepth--;
	                    reader.Advance();
	                    if (parenDepth <= 0)
	                        break;
	                }
	            }

	            if (IdOf(reader.LookAheadToken) != 11057)
	                return false;

	            reader.Advance();
	            if (IdOf(reader.LookAheadToken) == 11212) {
	                // Same balancing as the first group, counting 11212 against 11214.
	                int braceDepth = 0;
	                while (!reader.IsAtEnd) {
	                    int id = reader.LookAheadToken.Id;
	                    if (id == 11001)
	                        return false;
	                    if (id == 11212)
	                        braceDepth++;
	                    else if (id == 11214)
	                        braceDepth--;
	                    reader.Advance();
	                    if (braceDepth <= 0)
	                        break;
	                }
	            }

	            return IdOf(reader.LookAheadToken) == 11140;
	        }
	        finally {
	            reader.Pop();
	        }
	    }

	    /// <summary>
	    /// First rejects a 11098 lookahead unless IsEndStatementNext accepts it. It then skips any
	    /// run of 11001 and 11011 tokens before asking statementSymbol whether it can match.
	    /// </summary>
	    private bool IsBlockStatementNext(IParserState state) {
	        if (!this.IsNoneOfNext(state, true, 11098))
	            return false;

	        // When there are no leading 11001 or 11011 tokens, statementSymbol is tried in place
	        // and no Push is needed.
	        int id = state.TokenReader.LookAheadToken.Id;
	        if ((id != 11001) && (id != 11011))
	            return statementSymbol.CanMatch(state);

	        state.TokenReader.Push();
	        try {
	            while ((IdOf(state.TokenReader.LookAheadToken) == 11001) || (IdOf(state.TokenReader.LookAheadToken) == 11011))
	                state.TokenReader.Advance();
	            return statementSymbol.CanMatch(state);
	        }
	        finally {
	            state.TokenReader.Pop();
	        }
	    }

	    /// <summary>
	    /// Requires 11022 followed by 11186, plus an exact, case-sensitive ordinal match on the
	    /// lookahead token's text.
	    /// </summary>
	    private bool IsLowerBoundNext(IParserState state) {
	        if (state.TokenReader.AreNext(11022, 11186))
	            return state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken) == global::Module1.DecodeString("", 19);
	        return false;
	    }

	    /// <summary>
	    /// Returns true when 11117 is followed by 11003 and a 11009 appears at outer parenthesis
	    /// depth before the group closes. Example: 11117, 11003, a, 11009 gives true. 11117, 11003,
	    /// a, 11004 gives false because the closing token drives parenDepth to -1.
	    /// </summary>
	    private bool IsIfOperatorNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        if (reader.LookAheadToken.Id != 11117)
	            return false;

	        reader.Push();
	        try {
	            reader.Advance();
	            if (IdOf(reader.LookAheadToken) != 11003)
	                return false;

	            reader.Advance();
	            int bracketDepth = 0;
	            int parenDepth = 0;
	            while (!reader.IsAtEnd) {
	                switch (reader.LookAheadToken.Id) {
	                    case 11003:
	                        parenDepth++;
	                        break;
	                    case 11004:
	                        if (--parenDepth < 0)
	                            return false;
	                        break;
	                    // bracketDepth only rejects an unmatched 11006; it does not gate the 11009
	                    // test.
	                    case 11005:
	                        bracketDepth++;
	                        break;
	                    case 11006:
	                        if (--bracketDepth < 0)
	                            return false;
	                        break;
	                    case 11009:
	                        if (parenDepth == 0)
	                            return true;
	                        break;
	                }
	                reader.Advance();
	            }
	            return false;
	        }
	        finally {
	            reader.Pop();
	        }
	    }

	    /// <summary>
	    /// Static counterpart of the skip in IsBlockStatementNext. It passes over leading 11001 and
	    /// 11011 tokens, then requires 11098 followed by tokenId.
	    /// </summary>
	    private static bool IsBlockEndNext(IParserState state, int tokenId) {
	        int id = IdOf(state.TokenReader.LookAheadToken);
	        if ((id != 11001) && (id != 11011))
	            return state.TokenReader.AreNext(11098, tokenId);

	        state.TokenReader.Push();
	        try {
	            while ((IdOf(state.TokenReader.LookAheadToken) == 11001) || (IdOf(state.TokenReader.LookAheadToken) == 11011))
	                state.TokenReader.Advance();
	            return state.TokenReader.AreNext(11098, tokenId);
	        }
	        finally {
	            state.TokenReader.Pop();
	        }
	    }

	    /// <summary>
	    /// Accepts 11098 only when the token after it is 11001 or 11011, or when IdOf gives -1 for
	    /// it.
	    /// </summary>
	    private bool IsEndStatementNext(IParserState state) {
	        if (state.TokenReader.LookAheadToken.Id != 11098)
	            return false;

	        int nextId = IdOf(state.TokenReader.GetLookAheadToken(2));
	        return (nextId == -1) || (nextId == 11001) || (nextId == 11011);
	    }

	    /// <summary>
	    /// Both branches compare against the same decoded string. For 11022 that is the lookahead's
	    /// own text; for 11208 it is the text of GetLookAheadToken(2).
	    /// </summary>
	    private bool IsGoToNumberNext(IParserState state) {
	        IToken lookAheadToken = state.TokenReader.LookAheadToken;
	        int id = lookAheadToken.Id;
	        if (id == 11022)
	            return state.TokenReader.GetTokenText(lookAheadToken) == global::Module1.DecodeString("", 4);
	        if (id == 11208)
	            return state.TokenReader.GetTokenText(state.TokenReader.GetLookAheadToken(2)) == global::Module1.DecodeString("", 4);
	        return false;
	    }

	    /// <summary>
	    /// Requires an identifier followed by 11057 or 11213. Push and Pop surround the single
	    /// Advance used to reach the second token.
	    /// </summary>
	    private bool IsNameAsOrEqualsNext(IParserState state) {
	        if (!identifierSymbol.CanMatch(state))
	            return false;

	        ITokenReader reader = state.TokenReader;
	        reader.Push();
	        try {
	            reader.Advance();
	            int id = IdOf(reader.LookAheadToken);
	            return (id == 11057) || (id == 11213);
	        }
	        finally {
	            reader.Pop();
	        }
	    }

	    /// <summary>
	    /// Push comes before the optional key-modifier Advance, so the Pop covers that step too.
	    /// The pattern is an optional key modifier, then 11010, an identifier or keyword, and
	    /// 11213.
	    /// </summary>
	    private bool IsMemberInitializerNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        reader.Push();
	        try {
	            if (IsKeyModifierNext(state))
	                reader.Advance();

	            if (reader.LookAheadToken.Id != 11010)
	                return false;

	            reader.Advance();
	            if (!identifierOrKeywordSymbol.CanMatch(state))
	                return false;

	            reader.Advance();
	            return IdOf(reader.LookAheadToken) == 11213;
	        }
	        finally {
	            reader.Pop();
	        }
	    }

	    /// <summary>
	    /// Matches 11031 followed by 11010 when the first token's text equals a decoded string,
	    /// compared ordinally with case ignored.
	    /// </summary>
	    private bool IsKeyModifierNext(IParserState state) {
	        if (state.TokenReader.AreNext(11031, 11010))
	            return string.Compare(state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken), global::Module1.DecodeString("", 14), StringComparison.OrdinalIgnoreCase) == 0;
	        return false;
	    }

	    /// <summary>
	    /// Returns false at end of input, and true for a null list or an id not in the list. A
	    /// listed 11098 passes only when allowTerminated is set and IsEndStatementNext accepts it.
	    /// Example: with allowTerminated true and the list {11098}, 11098 followed by 11001 returns
	    /// true, while 11098 followed by 11184 returns false.
	    /// </summary>
	    private bool IsNoneOfNext(IParserState state, bool allowTerminated, params int[] tokenIds) {
	        if (state.TokenReader.IsAtEnd)
	            return false;
	        if (tokenIds == null)
	            return true;

	        int index = Array.IndexOf<int>(tokenIds, state.TokenReader.LookAheadToken.Id);
	        if (index == -1)
	            return true;
	        if (!allowTerminated || (tokenIds[index] != 11098))
	            return false;

	        return IsEndStatementNext(state);
	    }

	    /// <summary>
	    /// The first token may be 11022 or anything identifierSymbol accepts; GetLookAheadToken(2)
	    /// must then be 11011.
	    /// </summary>
	    private bool IsLabelNext(IParserState state) {
	        if ((state.TokenReader.LookAheadToken.Id != 11022) && (!identifierSymbol.CanMatch(state)))
	            return false;
	        return IdOf(state.TokenReader.GetLookAheadToken(2)) == 11011;
	    }

	    /// <summary>
	    /// 11184 counts as single-line only when the next token is neither 11001 nor 11011, so -1
	    /// from IdOf also yields true.
	    /// </summary>
	    private bool IsSingleLineIfNext(IParserState state) {
	        if (state.TokenReader.LookAheadToken.Id != 11184)
	            return false;

	        int nextId = IdOf(state.TokenReader.GetLookAheadToken(2));
	        return (nextId != 11001) && (nextId != 11011);
	    }

	    /// <summary>
	    /// Only one leading 11001 token is stepped over before testing queryOperatorSymbol; a
	    /// second 11001 stays in front of it.
	    /// </summary>
	    private bool IsQueryOperatorNext(IParserState state) {
	        ITokenReader reader = state.TokenReader;
	        if (reader.LookAheadToken.Id != 11001)
	            return queryOperatorSymbol.CanMatch(state);

	        bool retValue;
	        reader.Push();
	        try {
	            reader.Advance();
	            retValue = queryOperatorSymbol.CanMatch(state);
	        }
	        finally {
	            reader.Pop();
	        }
	        return retValue;
	    }
    }
}
