/*
 * Supplies hand-written lookahead checks and tree-building nodes for the C# grammar's LL parser.
 * TryMatchType and the Is...Next methods work on the token reader of an IParserState: TryMatchType
 * advances the reader, and the others ask it whether a fixed pair of token ids comes next. The
 * single-letter methods compare a match's Label, or a node's Value, with a decoded string, so they
 * can serve as filters over match collections. The nested tree construction nodes run after
 * matching: each gets a node from its child or from labelled matches, then rewrites that AST node
 * before returning it.
 */
using System.Linq;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Represents a language grammar in Backus-Naur Form.
	/// </summary>
	public partial class CSharpGrammar : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase {

		/// <summary>
		/// Tries to read a type from the current lookahead, consuming tokens as it goes, and
		/// returns false as soon as a required token is absent; tokens already consumed are not
		/// restored here. The input is accepted as a one-token form from a fixed id list, a 10102
		/// form, or a name built from simple names, followed by optional suffix tokens.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryMatchType(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int tokenId = IdOf(reader.LookAheadToken);
			// The switch picks the form from the first lookahead id alone; any id not listed falls
			// to the name-based default branch.
			switch (tokenId) {
			case 10030:
			case 10032:
			case 10035:
			case 10040:
			case 10044:
			case 10045:
			case 10054:
			case 10061:
			case 10066:
			case 10070:
			case 10081:
			case 10083:
			case 10087:
			case 10095:
			case 10096:
			case 10099:
				// Each listed id stands for a complete one-token form, so one Advance is enough
				// before the suffix loops.
				reader.Advance();
				break;
			case 10102:
				reader.Advance();
				// After 10102 at least one 10127 is required, so 10102 alone returns false while
				// 10102 10127 10127 returns true.
				if (IdOf(reader.LookAheadToken) != 10127) {
					return false;
				}
				while (IdOf(reader.LookAheadToken) == 10127) {
					reader.Advance();
				}
				// This branch returns directly, so the 10012, 10127 and 10004 suffix loops below
				// never run after it.
				return true;
			default:
				// The identifier non-terminal's CanMatch check must pass before any name token is
				// consumed.
				if (!identifierNonTerminal.CanMatch(state)) {
					return false;
				}
				// If TryMatchSimpleName returns false, this branch still breaks normally and
				// continues with the suffix loops instead of returning false.
				if (this.TryMatchSimpleName(state)) {
					// One optional 10013 joins two simple names; after it, any number of
					// 10008-separated simple names may follow, and a missing name after either
					// separator returns false.
					if (IdOf(reader.LookAheadToken) == 10013) {
						reader.Advance();
						if (!this.TryMatchSimpleName(state)) {
							return false;
						}
					}
					while (IdOf(reader.LookAheadToken) == 10008) {
						reader.Advance();
						if (!this.TryMatchSimpleName(state)) {
							return false;
						}
					}
				}
				break;
			}

			// The three suffix loops run in a fixed order: every 10012 token, then every 10127
			// token, then bracket groups, so a 10012 appearing after a 10127 is left unconsumed.
			while (IdOf(reader.LookAheadToken) == 10012) {
				reader.Advance();
			}
			while (IdOf(reader.LookAheadToken) == 10127) {
				reader.Advance();
			}
			// Each group is 10004, any number of 10009 tokens, then a required 10005; for example,
			// 10004 10009 10005 10004 10005 is two groups and returns true, while 10004 10009 with
			// no 10005 returns false.
			while (IdOf(reader.LookAheadToken) == 10004) {
				reader.Advance();
				while (IdOf(reader.LookAheadToken) == 10009) {
					reader.Advance();
				}
				if (IdOf(reader.LookAheadToken) != 10005) {
					return false;
				}
				reader.Advance();
			}
			return true;
		}

		/// <summary>
		/// Initializes a new instance of the CSharpGrammar class.
		/// </summary>
		public CSharpGrammar() : this(new CSharpGrammarOptions()) {
		}

		/// <summary>
		/// Each of these label tests decodes the string for a fixed id on every call and compares
		/// it with match.Label; k and i use the same id, as do d and the IAstNodeMatch overload of
		/// a.
		/// </summary>
		private static bool m(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 17;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool l(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 10;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool k(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 1;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool j(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 18;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool i(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 1;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool h(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 4;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool g(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 11;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool f(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 5;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool e(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 14;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool d(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 8;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool c(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 9;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		private static bool b(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 3;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		/// <summary>
		/// This overload of a tests an AST node's Value rather than a match's Label.
		/// </summary>
		private static bool a(QuaneniaSoftware.Text.Parsing.IAstNode node) {
			int stringId = 16;
			return node.Value == global::Module1.DecodeString("", stringId);
		}

		private static bool a(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
			int stringId = 8;
			return match.Label == global::Module1.DecodeString("", stringId);
		}

		/// <summary>
		/// Each Is...Next method builds a new two-element array and asks reader.AreNext about that
		/// pair in order; the reader is not advanced here.
		/// </summary>
		private static bool IsCheckedBlockNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10036;
			tokenIds[1] = 10002;
			return reader.AreNext(tokenIds);
		}

		private static bool IsDefaultValueExpressionNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10041;
			tokenIds[1] = 10006;
			return reader.AreNext(tokenIds);
		}

		/// <summary>
		/// IsRightShiftNext and IsRightShiftAssignmentNext share the first id 10137 and differ only
		/// in the second, 10137 versus 10146.
		/// </summary>
		private static bool IsRightShiftNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10137;
			tokenIds[1] = 10137;
			return reader.AreNext(tokenIds);
		}

		private static bool IsRightShiftAssignmentNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10137;
			tokenIds[1] = 10146;
			return reader.AreNext(tokenIds);
		}

		private static bool IsUncheckedBlockNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10097;
			tokenIds[1] = 10002;
			return reader.AreNext(tokenIds);
		}

		/// <summary>
		/// Checks the same 10102 then 10127 pair that starts the 10102 branch of TryMatchType.
		/// </summary>
		private static bool IsVoidPointerNext(QuaneniaSoftware.Text.Parsing.LLParser.IParserState state) {
			QuaneniaSoftware.Text.Parsing.LLParser.ITokenReader reader = state.TokenReader;
			int[] tokenIds = new int[2];
			tokenIds[0] = 10102;
			tokenIds[1] = 10127;
			return reader.AreNext(tokenIds);
		}

		/// <summary>
		/// Wraps a single child and rewrites the MemberAccess it builds; a null child, or a result
		/// that is not a MemberAccess, yields null rather than the child's node.
		/// </summary>
		private class GlobalMemberAccessTreeConstructionNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			public GlobalMemberAccessTreeConstructionNode(QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode child) : base(new QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode[] { child }) {
			}

			public override QuaneniaSoftware.Text.Parsing.IAstNode CreateNode(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches) {
				int stringId = 10;
				QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode child = this.Children.FirstOrDefault();
				if (child == null) {
					return null;
				}

				QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess memberAccess = child.CreateNode(matches) as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess;
				if (memberAccess == null) {
					return null;
				}

				// When the alias equals the decoded string for id 10, the same id that l uses, the
				// access becomes Global and the alias is cleared; any other alias passes through
				// unchanged.
				if (memberAccess.Alias == global::Module1.DecodeString("", stringId)) {
					memberAccess.Kind = QuaneniaSoftware.Text.Languages.DotNet.Ast.MemberAccessKind.Global;
					memberAccess.Alias = null;
				}
				return memberAccess;
			}
		}

		private class AttributeTargetTreeConstructionNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			/// <summary>
			/// Static lookup shared by all instances, built on the first CreateNode call that
			/// reaches a non-null node Value; it maps strings to indexes 0 to 8 that the switch
			/// below turns into AttributeTargetKind names.
			/// </summary>
			private static System.Collections.Generic.Dictionary<string, int> targetIndexes;

			public AttributeTargetTreeConstructionNode(QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode child) : base(new QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode[] { child }) {
			}

			public override QuaneniaSoftware.Text.Parsing.IAstNode CreateNode(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches) {
				int stringId = 9;
				QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode child = this.Children.FirstOrDefault();
				if (child == null) {
					return null;
				}

				QuaneniaSoftware.Text.Parsing.IAstNode node = child.CreateNode(matches);
				if (node == null) {
					return null;
				}

				string value = node.Value;
				if (value == null) {
					// A node with a null Value is returned as is, before the lookup is built.
					return node;
				}

				if (targetIndexes == null) {
					System.Collections.Generic.Dictionary<string, int> targets = new System.Collections.Generic.Dictionary<string, int>(9);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 0);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 1);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 2);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 3);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 4);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 5);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 6);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 7);
					targets.TryAdd(global::Module1.DecodeString("", stringId), 8);
					targetIndexes = targets;
				}

				int targetIndex;
				// A value absent from the lookup leaves the node unchanged.
				if (!targetIndexes.TryGetValue(value, out targetIndex)) {
					return node;
				}

				// The node's Value is replaced with the enum member's ToString text, for example
				// index 3 gives the text of AttributeTargetKind.Method.
				switch (targetIndex) {
				case 0:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Assembly.ToString();
					break;
				case 1:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Event.ToString();
					break;
				case 2:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Field.ToString();
					break;
				case 3:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Method.ToString();
					break;
				case 4:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Module.ToString();
					break;
				case 5:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Parameter.ToString();
					break;
				case 6:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Property.ToString();
					break;
				case 7:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Return.ToString();
					break;
				case 8:
					node.Value = QuaneniaSoftware.Text.Languages.DotNet.Ast.AttributeTargetKind.Type.ToString();
					break;
				}
				return node;
			}
		}

		/// <summary>
		/// Builds an explicitly implemented member: it takes the member node from one labelled
		/// match and the qualified name from another, adds the member's name to that qualified
		/// name, and records it in the member's Implements list.
		/// </summary>
		private class ExplicitMemberTreeConstructionNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.TreeConstructionNodeBase {
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> memberMatchPredicate;
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> nameMatchPredicate;

			public override QuaneniaSoftware.Text.Parsing.IAstNode CreateNode(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches) {
				// Both predicate delegates are created on first use and then reused by every later
				// call.
				if (memberMatchPredicate == null) {
					memberMatchPredicate = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(IsMemberMatch);
				}
				// The last match passing IsMemberMatch is used; with none, the result is null.
				QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch memberMatch = matches.LastOrDefault(memberMatchPredicate);
				if (memberMatch == null) {
					return null;
				}

				if (nameMatchPredicate == null) {
					nameMatchPredicate = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(IsNameMatch);
				}
				// The first match passing IsNameMatch supplies the qualified name; with none, the
				// member node is returned without changes.
				QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch nameMatch = matches.FirstOrDefault(nameMatchPredicate);
				if (nameMatch == null) {
					return memberMatch.Node;
				}

				QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName qualifiedName = nameMatch.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName;
				// A name node that is not a QualifiedName, or one with no identifiers, also leaves
				// the member untouched.
				if (qualifiedName == null || !qualifiedName.HasIdentifiers) {
					return memberMatch.Node;
				}

				QuaneniaSoftware.Text.Languages.DotNet.Ast.INamedTypeMember member = memberMatch.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.INamedTypeMember;
				if (member != null && member.Name != null) {
					// The member's own name is appended, so a qualified name with identifiers A
					// and B for member C ends as A, B, C.
					qualifiedName.Identifiers.Add(member.Name);
				}

				QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MethodDeclaration method = memberMatch.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MethodDeclaration;
				// Only MethodDeclaration and PropertyDeclaration nodes get the name in Implements;
				// any other member type is returned after the identifier was appended but without
				// an Implements entry.
				if (method != null) {
					method.Implements.Add(qualifiedName);
				}
				else {
					QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.PropertyDeclaration property = memberMatch.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.PropertyDeclaration;
					if (property != null) {
						property.Implements.Add(qualifiedName);
					}
				}
				return memberMatch.Node;
			}

			private static bool IsMemberMatch(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
				int stringId = 11;
				return match.Label == global::Module1.DecodeString("", stringId);
			}

			private static bool IsNameMatch(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match) {
				int stringId = 8;
				return match.Label == global::Module1.DecodeString("", stringId);
			}
		}

		private partial class EventTypeTreeConstructionNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.TreeConstructionNodeBase {
			/// <summary>
			/// Static predicate fields typed like those in ExplicitMemberTreeConstructionNode and
			/// shared by all instances of this class.
			/// </summary>
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> memberMatchPredicate;
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> typeMatchPredicate;
		}
	}
}
