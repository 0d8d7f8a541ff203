/*
 * Checks that AntlrParser runs a caller's ANTLR 3 lexer and parser, given by type and start rule
 * name, over a CodeDocument snapshot and returns parse data whose Ast is the rule's tree. A
 * hand-written pair for "name = number;" statements gives one (= name number) subtree per
 * statement. The lexer keeps its input in a static field, so a test can drive the character stream
 * that parsing used.
 */
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class AntlrTests {

		// The caller's part: a hand-written ANTLR 3 lexer and parser for "name = number;" statements,
		// whose tree is (= name number) per statement.
		public class AssignLexer : Lexer {
			/// <summary>
			/// Types start at 4, the first value ANTLR 3 leaves free for user tokens.
			/// </summary>
			public const int Id = 4, Int = 5, Assign = 6, Semi = 7;
			/// <summary>
			/// Holds the stream of the most recently built lexer, for reading after Parse returns.
			/// </summary>
			public static ICharStream LastInput;

			public AssignLexer(ICharStream input) : base(input) {
				LastInput = input;
			}

			public override void mTokens() {
				int c = input.LA(1);
				// White space is consumed and skipped, so it yields no token.
				if (c == ' ' || c == '\r' || c == '\n') {
					input.Consume();
					Skip();
				}
				else if (c == '=') { Match('='); state.type = Assign; }
				else if (c == ';') { Match(';'); state.type = Semi; }
				else if (c >= '0' && c <= '9') {
					state.type = Int;
					// Digits are taken greedily, so "23" is one Int token.
					do { input.Consume(); } while (input.LA(1) >= '0' && input.LA(1) <= '9');
				}
				else {
					// Any other character starts an identifier; MatchRange rejects anything
					// outside a to z.
					state.type = Id;
					MatchRange('a', 'z');
					while (input.LA(1) >= 'a' && input.LA(1) <= 'z')
						input.Consume();
				}
			}
		}

		public class AssignParser : Parser {
			private ITreeAdaptor adaptor = new CommonTreeAdaptor();

			public AssignParser(ITokenStream input) : base(input) {}

			public AstParserRuleReturnScope<object, IToken> program() {
				AstParserRuleReturnScope<object, IToken> scope = new AstParserRuleReturnScope<object, IToken>();
				object root = adaptor.Nil();
				// Each pass builds one statement: "a = 1;" becomes (= a 1) under the nil root.
				while (input.LA(1) == AssignLexer.Id) {
					IToken name = (IToken)Match(input, AssignLexer.Id, null);
					IToken assign = (IToken)Match(input, AssignLexer.Assign, null);
					IToken value = (IToken)Match(input, AssignLexer.Int, null);
					Match(input, AssignLexer.Semi, null);
					object statement = adaptor.Create(assign);
					adaptor.AddChild(statement, adaptor.Create(name));
					adaptor.AddChild(statement, adaptor.Create(value));
					adaptor.AddChild(root, statement);
				}
				Match(input, TokenTypes.EndOfFile, null);
				// A nil root with several children stays a list, so ToStringTree prints the
				// statements separated by a space.
				scope.Tree = adaptor.RulePostProcessing(root);
				return scope;
			}
		}

		private static IAntlrParseData Parse(string text) {
			CodeDocument document = new CodeDocument();
			document.SetText(text);
			AntlrParser parser = new AntlrParser("Assign", typeof(AssignLexer), typeof(AssignParser), "program");
			return (IAntlrParseData)parser.Parse(new ParseRequest("test", document.CurrentSnapshot, parser));
		}

		[Fact]
		public void ParsesDocumentIntoTree() {
			IAntlrParseData data = Parse("a = 1;\nbc = 23;");

			Assert.Equal("(= a 1) (= bc 23)", data.Ast.ToStringTree());
			// Lines and columns come from the text buffer reader
			ITree name = data.Ast.GetChild(1).GetChild(0);
			Assert.Equal(2, name.Line);
			Assert.Equal(0, name.CharPositionInLine);
		}

		[Fact]
		public void MarksAndRewindsLandWhereTheyShould() {
			Parse("abcdef = 1;");
			ICharStream stream = AssignLexer.LastInput;

			stream.Seek(1);
			int outer = stream.Mark();
			stream.Consume();
			stream.Consume();
			int inner = stream.Mark();
			stream.Consume();
			stream.Rewind(inner);
			// Seek(1) plus two consumes put the inner mark at 3, where rewinding returns.
			Assert.Equal(3, stream.Index);
			stream.Consume();
			int innermost = stream.Mark();
			stream.Consume();
			// Rewinding to an outer mark drops the marks inside it
			stream.Rewind(outer);
			Assert.Equal(1, stream.Index);
			Assert.Equal('b', stream.LA(1));

			int mark = stream.Mark();
			stream.Consume();
			stream.Release(mark);
			Assert.Equal(2, stream.Index);
			// Release leaves the index at 2, and Substring takes a start and a length, giving the
			// three characters from 2.
			Assert.Equal("cde", stream.Substring(2, 3));
		}

		[Fact]
		public void RecognitionErrorLeavesNoTree() {
			// "a = ;" fails when an Int is expected.
			Assert.Null(Parse("a = ;").Ast);
		}
	}
}
