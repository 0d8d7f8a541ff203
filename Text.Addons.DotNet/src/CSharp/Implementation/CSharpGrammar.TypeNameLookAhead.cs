/*
 * Lookahead predicates for the C# grammar decide between grammar alternatives by testing which
 * token ids come next, without keeping any reader movement. Some tests only peek at fixed
 * positions with LookAheadToken, GetLookAheadToken(2) and identifierNonTerminal.CanMatch. Others
 * call Push, walk a candidate construct with Advance, TryMatchSimpleName, TryMatchType or
 * TryMatchGenericDimension, and call Pop in a finally block. The two TryMatch helpers here advance
 * the reader and never pop, so they are only called between a Push and its Pop.
 */
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	// Target Class: QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpGrammar

	public partial class CSharpGrammar : DotNetGrammarBase {

		#region Methods

		#region SECTION 1

		private bool IsQualifiedNameStart(IParserState state) {
			bool result = default;

			state.TokenReader.Push();
			try {
				// The simple name is walked first, so the checks after it apply to the tokens past
				// the name. It accepts either lookahead 10008, or the pair Token id 10026 with
				// lookahead 10013; Token is the reader's current token, not a lookahead.
				result = this.TryMatchSimpleName(state) && ((state.TokenReader.Token.Id == 10026 && IdOf(state.TokenReader.LookAheadToken) == 10013) || IdOf(state.TokenReader.LookAheadToken) == 10008);
			} finally {
				// Pop runs in finally, so the Push is matched even when a match attempt throws.
				state.TokenReader.Pop();
			}
			return result;
		}

		private bool IsDottedNameSequence(IParserState state) {
			bool result = default;

			// Push happens only after a cheap peek at 10008, so any other token returns false
			// without moving the reader.
			if (state.TokenReader.LookAheadToken.Id == 10008) {
				state.TokenReader.Push();
				try {
					state.TokenReader.Advance();
					// Needs the pattern 10008, a simple name, 10008, so a single dotted step does
					// not count.
					result = this.TryMatchSimpleName(state) && IdOf(state.TokenReader.LookAheadToken) == 10008;
				} finally {
					state.TokenReader.Pop();
				}
			}
			return result;
		}

		private bool IsListSeparator(IParserState state) {
			// Lookahead 10009 counts as a separator unless AreNext reports 10009 followed by
			// 10003. IsListElementSeparator differs only in using 10005 as that second id.
			return state.TokenReader.LookAheadToken.Id == 10009 && !state.TokenReader.AreNext(new int[] { 10009, 10003 });
		}

		private bool IsListElementSeparator(IParserState state) {
			return state.TokenReader.LookAheadToken.Id == 10009 && !state.TokenReader.AreNext(new int[] { 10009, 10005 });
		}

		private bool IsIdentifierAssignment(IParserState state) {
			// CanMatch does not advance, so position 2 is read directly as the token after the
			// identifier. IsNamedParameter makes the same test.
			return this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10135;
		}

		private bool IsIdentifierPrefix(IParserState state) {
			return this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10010;
		}

		private bool IsParenthesizedFollowedByOperand(IParserState state) {
			bool result = default;

			// The reader is advanced past 10012 before the switch, so the switch tests the token
			// that follows it.
			if (state.TokenReader.LookAheadToken.Id == 10012) {
				state.TokenReader.Push();
				try {
					state.TokenReader.Advance();
					int iTokenId = IdOf(state.TokenReader.LookAheadToken);
					// Any of the 26 ids listed makes the result true; any other id leaves it
					// false.
					switch (iTokenId) {
					case 10004:
					case 10007:
					case 10009:
					case 10010:
					case 10011:
					case 10012:
					case 10028:
					case 10064:
					case 10125:
					case 10126:
					case 10127:
					case 10128:
					case 10129:
					case 10130:
					case 10131:
					case 10132:
					case 10136:
					case 10137:
					case 10140:
					case 10141:
					case 10142:
					case 10143:
					case 10144:
					case 10145:
					case 10146:
					case 10157:
						result = true;
						break;
					}
				} finally {
					state.TokenReader.Pop();
				}
			}
			return result;
		}

		private bool IsNamedParameter(IParserState state) {
			return this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10135;
		}

		private bool IsIdentifierQualifier(IParserState state) {
			// IsIdentifierQualifierLookahead makes the same test.
			return this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10013;
		}

		private bool IsKeywordFollowedByType(IParserState state) {
			bool result;

			// Both branches assign result, so it needs no default.
			if (state.TokenReader.LookAheadToken.Id == 10110) {
				state.TokenReader.Push();
				try {
					state.TokenReader.Advance();
					result = this.TryMatchType(state);
				} finally {
					state.TokenReader.Pop();
				}
			}
			else {
				result = false;
			}
			return result;
		}

		private bool IsEmptyBracketLookahead(IParserState state) {
			if (state.TokenReader.LookAheadToken.Id == 10004) {
				// No Push is used; this peeks at positions 1 and 2 only: 10004, then 10005 or
				// 10009.
				int tokenId = IdOf(state.TokenReader.GetLookAheadToken(2));
				if (tokenId == 10005 || tokenId == 10009) {
					return true;
				}
			}
			return false;
		}

		private bool IsIdentifierWithSeparator(IParserState state) {
			if (this.identifierNonTerminal.CanMatch(state)) {
				// The token after the identifier must be 10009, 10011 or 10135.
				switch (IdOf(state.TokenReader.GetLookAheadToken(2))) {
				case 10009:
				case 10011:
				case 10135:
					return true;
				}
			}
			return false;
		}

		private bool IsConstraintLookahead(IParserState state) {
			bool result = default;

			if (this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10006) {
				// LastOrDefault yields null when there are no matches, which the null check below
				// covers.
				IAstNodeMatch match = state.AstNodeBuilder.Matches.LastOrDefault();
				// Both the last match's label and one of its children's values must be
				// "constraint". The loop stops at the first such child.
				if (match != null && match.Node != null && match.Node.HasChildren && match.Label == "constraint") {
					foreach (IAstNode iAstNode in match.Node.Children) {
						if (iAstNode.Value == "constraint") {
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}

		#endregion

		#region SECTION 2

		private bool IsTypeArgumentList(IParserState state) {
			bool result = default;

			ITokenReader tokenReader = state.TokenReader;
			tokenReader.Push();
			try {
				if (tokenReader.LookAheadToken.Id == 10136) {
					tokenReader.Advance();
					if (this.TryMatchType(state)) {
						// Types separated by 10009 are walked until a token other than 10009
						// appears. For 10136 T 10009 U 10137 the result is true. A type that fails
						// to match after a 10009 leaves result false.
						for (;;) {
							if (IdOf(tokenReader.LookAheadToken) != 10009) {
								if (IdOf(tokenReader.LookAheadToken) == 10137) {
									tokenReader.Advance();
									result = true;
								}
								break;
							}
							tokenReader.Advance();
							if (!this.TryMatchType(state)) {
								break;
							}
						}
					}
				}
			} finally {
				tokenReader.Pop();
			}
			return result;
		}

		private bool IsQualifiedTypeName(IParserState state) {
			bool result = default;

			ITokenReader tokenReader = state.TokenReader;
			tokenReader.Push();
			try {
				if (this.identifierNonTerminal.CanMatch(state)) {
					tokenReader.Advance();
					// CanMatch never advances, so each accepted identifier is stepped past with an
					// explicit Advance.
					bool matched = true;
					if (IdOf(tokenReader.LookAheadToken) == 10013) {
						tokenReader.Advance();
						matched = this.identifierNonTerminal.CanMatch(state);
						if (matched) {
							tokenReader.Advance();
						}
					}
					if (matched && IdOf(tokenReader.LookAheadToken) == 10136) {
						matched = TryMatchGenericDimension(state);
					}
					// For example, A 10008 B 10136 10137 10007 passes: A, then one dotted step to
					// B with an empty generic dimension, ending at 10007. Any failed step stops
					// the loop with matched false.
					while (matched && IdOf(tokenReader.LookAheadToken) == 10008) {
						tokenReader.Advance();
						matched = this.identifierNonTerminal.CanMatch(state);
						if (matched) {
							tokenReader.Advance();
							if (IdOf(tokenReader.LookAheadToken) == 10136) {
								matched = TryMatchGenericDimension(state);
							}
						}
					}
					result = matched && IdOf(tokenReader.LookAheadToken) == 10007;
				}
			} finally {
				tokenReader.Pop();
			}
			return result;
		}

		private bool IsIdentifierQualifierLookahead(IParserState state) {
			return this.identifierNonTerminal.CanMatch(state) && IdOf(state.TokenReader.GetLookAheadToken(2)) == 10013;
		}

		private bool IsKeywordIdentifierLookahead(IParserState state) {
			bool result;

			if (state.TokenReader.LookAheadToken.Id == 10100) {
				state.TokenReader.Push();
				try {
					state.TokenReader.Advance();
					if (this.identifierNonTerminal.CanMatch(state)) {
						state.TokenReader.Advance();
						result = IdOf(state.TokenReader.LookAheadToken) == 10135;
					}
					else {
						result = false;
					}
				}
				finally {
					state.TokenReader.Pop();
				}
			}
			else {
				result = false;
			}
			return result;
		}

		private bool IsKeywordFollowedByIdentifier(IParserState state) {
			if (state.TokenReader.LookAheadToken.Id == 10123) {
				state.TokenReader.Push();
				try {
					state.TokenReader.Advance();
					// Pop in finally still runs after this return.
					return this.identifierNonTerminal.CanMatch(state);
				} finally {
					state.TokenReader.Pop();
				}
			}
			return false;
		}

		private static bool TryMatchGenericDimension(IParserState state) {
			ITokenReader tokenReader = state.TokenReader;
			// The pattern is 10136, any number of 10009, then 10137. 10136 10009 10009 10137
			// returns true. On failure the reader stays advanced, and the caller's Pop undoes
			// this.
			if (IdOf(tokenReader.LookAheadToken) != 10136) {
				return false;
			}
			tokenReader.Advance();
			while (IdOf(tokenReader.LookAheadToken) == 10009) {
				tokenReader.Advance();
			}
			if (IdOf(tokenReader.LookAheadToken) == 10137) {
				tokenReader.Advance();
				return true;
			}
			return false;
		}

		private bool TryMatchSimpleName(IParserState state) {
			ITokenReader tokenReader = state.TokenReader;
			if (!this.identifierNonTerminal.CanMatch(state)) {
				return false;
			}
			tokenReader.Advance();
			// Without 10136 the bare identifier is accepted. With it, a type list separated by
			// 10009 and closed by 10137 must follow. On success the reader is left just past the
			// name.
			if (IdOf(tokenReader.LookAheadToken) == 10136) {
				tokenReader.Advance();
				if (!this.TryMatchType(state)) {
					return false;
				}
				while (IdOf(tokenReader.LookAheadToken) == 10009) {
					tokenReader.Advance();
					if (!this.TryMatchType(state)) {
						return false;
					}
				}
				if (IdOf(tokenReader.LookAheadToken) != 10137) {
					return false;
				}
				tokenReader.Advance();
			}
			return true;
		}
		#endregion

		#endregion // Methods
	}
}
