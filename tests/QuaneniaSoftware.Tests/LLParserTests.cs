/*
 * Exercises the LL parser framework on two small grammars built in code. AssignmentGrammar and
 * FlagGrammar define terms with Terminal, NonTerminal, EBNF operators and AST directives.
 * AssignmentParser turns either grammar into a working parser by supplying a DynamicLexer through
 * SkippingTokenReader, and Parse runs one ParseRequest over a new TextDocument. Tree renders the
 * AST as text, so a whole tree is compared in one assertion. The tests cover AST building, error
 * recovery and error handlers, callbacks on terms, match conditions, the refusal of circular
 * grammars, EBNF output and debugger breakpoints.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class LLParserTests {

		// Token ids of the test lexer
		private const int WhitespaceId = 0, IdentifierId = 1, NumberId = 2, EqualsId = 3, PlusId = 4, SemicolonId = 5;

		/// <summary>Program := Statement*; Statement := name = Expression ;; Expression := Operand (+ Operand)?; Operand := Number | Identifier.</summary>
		private class AssignmentGrammar : Grammar {

			public AssignmentGrammar() : base("Assignments") {
				// These ids match the TokenId values given to the lexer groups in
				// AssignmentParser, which is how lexed tokens reach these terminals.
				Terminal identifier = new Terminal(IdentifierId, "Identifier");
				Terminal number = new Terminal(NumberId, "Number");
				Terminal equals = new Terminal(EqualsId, "Equals");
				Terminal plus = new Terminal(PlusId, "Plus");
				Terminal semicolon = new Terminal(SemicolonId, "Semicolon");
				NonTerminal program = new NonTerminal("Program");
				NonTerminal statement = new NonTerminal("Statement");
				NonTerminal expression = new NonTerminal("Expression");
				NonTerminal operand = new NonTerminal("Operand");

				// AstChildrenFrom makes one Program node whose children are the nodes of every
				// match labelled "statements".
				program.Production = statement.ZeroOrMore()["statements"].ToProduction(AstChildrenFrom("Program", "statements"));
				// Statement's node is Assign with the name and value nodes as its children. Equals
				// and Semicolon add nothing, as in Assign(z 2).
				statement.Production = (identifier["name"] + equals + expression["value"] + semicolon).ToProduction(Ast("Assign", AstFrom("name"), AstFrom("value")));
				// AstConditional builds Add only when "right" matched. "1 + y" gives Add(1 y),
				// while a lone 2 stays just 2.
				expression.Production = (operand["left"] + (plus + operand["right"]).Optional()).ToProduction(AstConditional("Add", AstFrom("left"), AstFrom("right")));
				// With no AST directive the operand passes on the token's own node, so the leaves
				// carry the token text.
				operand.Production = (number | identifier).ToProduction();
				this.Root = program;
			}
		}

		/// <summary>List := (Value ;)*; Value := "true" | Identifier | Number, "true" told apart by a look-ahead callback.</summary>
		private class FlagGrammar : Grammar {

			public FlagGrammar() : base("Flags") {
				Terminal identifier = new Terminal(IdentifierId, "Identifier");
				Terminal number = new Terminal(NumberId, "Number");
				Terminal semicolon = new Terminal(SemicolonId, "Semicolon");
				NonTerminal value = new NonTerminal("Value");
				NonTerminal list = new NonTerminal("List");

				// The guarded alternative comes first. When the look-ahead reads "true" it matches
				// and yields a True node; any other identifier falls through to the plain
				// alternative.
				value.Production = (identifier.ToTerm().When(IsTrueNext).ToProduction(AstValue("True")) | identifier | number).ToProduction();
				// With no AST directive the list keeps every value and semicolon as children:
				// List(True ; x ; 0 ;).
				list.Production = (value + semicolon.ToTerm().OnComplete(CheckNotZero)).ZeroOrMore().ToProduction();
				this.Root = list;
			}

			private static bool IsTrueNext(IParserState state) {
				// "true" lexes as an ordinary Identifier, so only its text sets it apart.
				return state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken) == "true";
			}

			private static void CheckNotZero(IParserState state) {
				// When the semicolon completes, it is the last match and the value is the one
				// before it. For "0;" that value is 0, and the warning goes on the semicolon
				// token.
				IList<IAstNodeMatch> matches = state.AstNodeBuilder.Matches;
				if (matches[matches.Count - 2].Node.Value == "0")
					state.ReportError(ParseErrorLevel.Warning, "zero", state.TokenReader.Token);
			}
		}

		/// <summary>Skips whitespace, as the C# and VB token readers skip their trivia.</summary>
		private class SkippingTokenReader : MergableTokenReader {

			public SkippingTokenReader(ITextBufferReader reader, IMergableLexer lexer) : base(reader, lexer) {
			}

			protected override IToken GetNextToken() {
				IToken token = base.GetNextToken();
				// Skips any run of whitespace tokens. A null token, at the end of input, ends the
				// loop and is returned as is.
				while ((token != null) && (token.Id == WhitespaceId))
					token = base.GetNextToken();
				return token;
			}
		}

		private class AssignmentParser : LLParserBase {

			public AssignmentParser(Grammar grammar) : base(grammar) {
			}

			/// <summary>
			/// Builds a new DynamicLexer for each reader and wraps it, so whitespace never reaches
			/// the grammars, which have no whitespace terminal.
			/// </summary>
			public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
				DynamicLexer lexer = new DynamicLexer();
				AddGroup(lexer, DynamicLexicalPatternType.Regex, WhitespaceId, "Whitespace", @"\s+");
				AddGroup(lexer, DynamicLexicalPatternType.Regex, IdentifierId, "Identifier", "[a-z]+");
				AddGroup(lexer, DynamicLexicalPatternType.Regex, NumberId, "Number", "[0-9]+");
				AddGroup(lexer, DynamicLexicalPatternType.Explicit, EqualsId, "Equals", "=");
				AddGroup(lexer, DynamicLexicalPatternType.Explicit, PlusId, "Plus", "+");
				AddGroup(lexer, DynamicLexicalPatternType.Explicit, SemicolonId, "Semicolon", ";");
				return new SkippingTokenReader(reader, lexer);
			}

			private static void AddGroup(DynamicLexer lexer, DynamicLexicalPatternType type, int id, string key, string pattern) {
				// Each group holds a single pattern in the default lexical state, and TokenId ties
				// its tokens to the terminal with the same id.
				DynamicLexicalPatternGroup group = new DynamicLexicalPatternGroup(type, key, null) { TokenId = id };
				group.Patterns.Add(new DynamicLexicalPattern(pattern));
				lexer.DefaultLexicalState.LexicalPatternGroups.Add(group);
			}
		}

		private static ILLParseData Parse(LLParserBase parser, string text) {
			TextDocument document = new TextDocument();
			document.SetText(text);
			return (ILLParseData)parser.Parse(new ParseRequest("test", document.CurrentSnapshot, parser));
		}

		/// <summary>
		/// A missing node prints "-", a leaf prints its value, and an inner node prints Value(child
		/// child ...).
		/// </summary>
		private static string Tree(IAstNode node) {
			if (node == null)
				return "-";
			if (!node.HasChildren)
				return node.Value;
			return node.Value + "(" + string.Join(" ", node.Children.Select(Tree)) + ")";
		}

		[Fact]
		public void GrammarParsesTokensIntoTheAst() {
			ILLParseData data = Parse(new AssignmentParser(new AssignmentGrammar()), "x = 1 + y;\nz = 2;");

			Assert.Empty(data.Errors);
			Assert.Equal("Program(Assign(x Add(1 y)) Assign(z 2))", Tree(data.Ast));
			Assert.Equal(0, data.Ast.StartOffset);
			// The root spans the whole text: 10 characters, a newline and 6 more make 17.
			Assert.Equal(17, data.Ast.EndOffset);
		}

		[Fact]
		public void ErrorIsReportedAndParsingGoesOn() {
			// "2" cannot follow "1": the semicolon is expected, the parser skips to it and parses the next statement
			ILLParseData data = Parse(new AssignmentParser(new AssignmentGrammar()), "a = 1 2;\nb = 3;");

			IParseError error = Assert.Single(data.Errors);
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			Assert.Equal(new TextPositionRange(0, 6, 0, 7), error.PositionRange);
			// The bad statement keeps what matched before the error, Assign(a 1), and "b = 3"
			// parses normally after it.
			Assert.Equal("Program(Assign(a 1) Assign(b 3))", Tree(data.Ast));
		}

		[Fact]
		public void ParseErrorNamesTheExpectedToken() {
			IParseError error = Assert.Single(Parse(new AssignmentParser(new AssignmentGrammar()), "a 1;").Errors);
			// The message names the expected terminal by the name given in its constructor.
			Assert.Equal("Expected Equals.", error.Description);
		}

		[Fact]
		public void MissingTermIsReportedOnceAndTokensOutsideTheListAreSkipped() {
			// The expression is missing before ";" and "+" cannot start a statement
			ILLParseData data = Parse(new AssignmentParser(new AssignmentGrammar()), "a = ;\n+ b = 3;");

			Assert.Equal(2, data.Errors.Count());
			Assert.Equal(new TextPosition(0, 4), data.Errors.First().PositionRange.StartPosition);
			Assert.Equal(new TextPosition(1, 0), data.Errors.Last().PositionRange.StartPosition);
			// Assign(a) has only the name child, because "value" never matched.
			Assert.Equal("Program(Assign(a) Assign(b 3))", Tree(data.Ast));
		}

		[Fact]
		public void ErrorHandlerDecidesWhetherParsingContinues() {
			AssignmentParser parser = new AssignmentParser(new AssignmentGrammar());
			NonTerminal statement = parser.Grammar.NonTerminals["Statement"];
			int calls = 0;
			// The handler skips to the next semicolon itself and returns Continue. It runs once,
			// for the "2 3" run, and the error is still reported once.
			statement.ErrorHandler = delegate(IParserState state) {
				calls++;
				state.TokenReader.AdvanceTo(SemicolonId);
				return ParserErrorResults.Continue;
			};
			ILLParseData data = Parse(parser, "a = 1 2 3;\nb = 3;");

			Assert.Equal(1, calls);
			Assert.Single(data.Errors);
			Assert.Equal("Program(Assign(a 1) Assign(b 3))", Tree(data.Ast));
		}

		[Fact]
		public void CallbacksChooseAlternativesAndCheckMatches() {
			ILLParseData data = Parse(new AssignmentParser(new FlagGrammar()), "true; x; 0;");

			Assert.Equal("List(True ; x ; 0 ;)", Tree(data.Ast));
			IParseError warning = Assert.Single(data.Errors);
			Assert.Equal(ParseErrorLevel.Warning, warning.Level);
			// The warning sits on the third semicolon, character 10 of "true; x; 0;".
			Assert.Equal(new TextPositionRange(0, 10, 0, 11), warning.PositionRange);
		}

		[Fact]
		public void MatchConditionKeepsItsTerminalsBesideCallbacksAndHashesByThem() {
			TerminalMatchCondition condition = new TerminalMatchCondition(new Terminal(NumberId, "Number"), new Terminal(PlusId, "Plus"));
			// The callback is stored next to the terminals, and the terminal shared with a
			// Plus-only condition is still found.
			condition.AddCallback(state => false);
			Assert.Equal(PlusId, condition.FirstCommonTerminal(new TerminalMatchCondition(new Terminal(PlusId, "Plus"))));

			HashSet<TerminalMatchCondition> conditions = new HashSet<TerminalMatchCondition> { new TerminalMatchCondition(new Terminal(PlusId, "Plus"), new Terminal(NumberId, "Number")) };
			// A condition built with the same terminals in the other order is found in the set, so
			// equality and hashing do not depend on order.
			Assert.Contains(new TerminalMatchCondition(new Terminal(NumberId, "Number"), new Terminal(PlusId, "Plus")), conditions);
		}

		[Fact]
		public void CircularGrammarIsRefusedByTheTreeWalker() {
			Terminal number = new Terminal(NumberId, "Number");
			EbnfAlternation alternation = new EbnfAlternation();
			// The alternation contains itself directly, with no NonTerminal in between. The walker
			// refuses this, and so does Compile.
			alternation.Productions.Add((number + alternation).ToProduction());
			alternation.Productions.Add(number.ToProduction());
			NonTerminal list = new NonTerminal("List") { Production = alternation.ToProduction() };

			Assert.Throws<InvalidGrammarException>(() => new TreeWalker().Traverse(list));
			Assert.Throws<InvalidGrammarException>(() => new Grammar("Circular") { Root = list }.Compile());
		}

		[Fact]
		public void RecursionThroughNonTerminalsIsNotCircular() {
			Terminal number = new Terminal(NumberId, "Number");
			Terminal plus = new Terminal(PlusId, "Plus");
			NonTerminal sum = new NonTerminal("Sum");
			// The recursion here goes through the NonTerminal sum, so no term contains itself.
			// Both the walker and Compile accept it, and Compile yields one non-terminal.
			sum.Production = (number + (plus + sum).Optional() + number.Optional()).ToProduction();

			new TreeWalker().Traverse(sum);
			Assert.Single(new Grammar("Sums") { Root = sum }.Compile().GetNonTerminals());

			// A term used twice without a cycle is not circular either
			EbnfQuantifier pluses = plus.ZeroOrMore();
			// The same quantifier object appears twice in one sequence and is still accepted.
			NonTerminal pair = new NonTerminal("Pair") { Production = (pluses + number + pluses + number).ToProduction() };
			Assert.Single(new Grammar("Pairs") { Root = pair }.Compile().GetNonTerminals());
		}

		[Fact]
		public void EbnfTextComesOutAsWritten() {
			string ebnf = new EbnfRepresentation(new AssignmentGrammar()).ToString();

			// Each non-terminal's name sits on its own line. Its production follows, indented by a
			// tab with labels written as "label=", and then its AST directive on a further
			// indented line. Line endings are turned to "\n" before comparing.
			Assert.Equal(string.Join("\n", new string[] {
				"grammar Assignments {",
				"",
				"Program",
				"\tstatements= Statement*   Program:{statements}",
				"\t",
				"",
				"Statement",
				"\tname= Identifier Equals value= Expression Semicolon",
				"\t\t   (\"Assign\")name, value",
				"\t",
				"",
				"Expression",
				"\tleft= Operand {Plus right= Operand} ?",
				"\t\t   Add(left, right)",
				"\t",
				"",
				"Operand",
				"\t",
				"\t\tNumber",
				"\t\t| Identifier",
				"\t",
			}), ebnf.Replace("\r\n", "\n"));
		}

		[Fact]
		public void DebuggerStopsAtBreakpointOnNonTerminal() {
			AssignmentParser parser = new AssignmentParser(new AssignmentGrammar());
			DebuggerState debugger = new DebuggerState(parser);
			IDebuggableNonTerminal expression = debugger.NonTerminals.Single(nonTerminal => nonTerminal.Key == "Expression");
			Assert.Equal(new TextPosition(11, 0), expression.EbnfPositionRange.StartPosition);
			debugger.AddBreakpoint(expression);
			debugger.Continue();

			List<string> stops = new List<string>();
			// The handler is attached to the compiled grammar's interpreter before Parse runs.
			// Each stop records the non-terminal stack innermost first, the labelled matches so
			// far, the look-ahead text and other debugger state.
			parser.Grammar.CompiledData.GetDebuggingData().GetParserInterpreter().Break += delegate(object sender, DebuggerBreakEventArgs e) {
				IDebuggerState state = e.State;
				stops.Add(string.Join("/", state.NonTerminalStack.Select(nonTerminal => nonTerminal.Key))
					+ " matches=" + string.Join(",", state.Matches.Select(match => match.Label + ":" + match.Node.Value))
					+ " next=" + state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken)
					+ " terms=" + state.TermStack.Count
					+ " canMatch=" + state.IsBreakForCanMatch
					+ " beyondEnd=" + (state.TokenReader.GetLookAheadToken(9) == null));
			};
			ILLParseData data = Parse(parser, "x = 1;\ny = 2;");

			// There is one stop per statement, on entering Expression. By then the name and the
			// unlabelled "=" have matched and the look-ahead is the number. Nine tokens ahead lies
			// past the end of this short text.
			Assert.Equal(new string[] {
				"Expression/Statement/Program matches=name:x,:= next=1 terms=7 canMatch=False beyondEnd=True",
				"Expression/Statement/Program matches=name:y,:= next=2 terms=7 canMatch=False beyondEnd=True",
			}, stops);
			// The breakpoints leave the parse itself without errors.
			Assert.Empty(data.Errors);
			Assert.Contains("Statement", debugger.Ebnf);
		}
	}
}
