/*
 * Tests that an Irony-based parser wrapped around a grammar of "name = number;" statements turns
 * document text into an Irony parse tree and reports syntax errors with line and character
 * positions. Parse builds a code document from the string, runs the wrapped parser on its current
 * snapshot and casts the result to Irony parse data, which each test then inspects.
 */
using System.Linq;
using Irony.Parsing;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class IronyTests {

		// The caller's part: an Irony grammar of "name = number;" statements
		private class AssignmentGrammar : Grammar {
			public AssignmentGrammar() {
				IdentifierTerminal name = new IdentifierTerminal("name");
				NumberLiteral number = new NumberLiteral("number");
				NonTerminal assignment = new NonTerminal("assignment");
				NonTerminal program = new NonTerminal("program");
				assignment.Rule = name + ToTerm("=") + number + ToTerm(";");
				program.Rule = MakeStarRule(program, assignment);
				this.Root = program;
			}
		}

		private static IIronyParseData Parse(string text) {
			CodeDocument document = new CodeDocument();
			document.SetText(text);
			IronyParser parser = new IronyParser(new Irony.Parsing.Parser(new AssignmentGrammar()));
			return (IIronyParseData)parser.Parse(new ParseRequest("test", document.CurrentSnapshot, parser));
		}

		[Fact]
		public void ParsesGoodTextIntoTree() {
			IIronyParseData data = Parse("a = 1;\nb = 22;");

			ParseTree tree = (ParseTree)data.ParseTree;
			Assert.Empty(data.Errors);
			Assert.Equal("program", tree.Root.Term.Name);
			Assert.Equal(2, tree.Root.ChildNodes.Count);
			// Child 1 of the root is the second assignment "b = 22;", and its child 2 is the
			// number token that follows the name and "=".
			Assert.Equal("22", tree.Root.ChildNodes[1].ChildNodes[2].Token.Text);
		}

		[Fact]
		public void BadTextGivesErrorsWithPositions() {
			IIronyParseData data = Parse("a = 1;\nb 2;");

			IParseError error = data.Errors.Single();
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			// The range (1, 2)-(1, 3) is the "2" on the zero-based second line, where "b" is
			// followed by a number instead of "=".
			Assert.Equal(new TextPositionRange(1, 2, 1, 3), error.PositionRange);
			Assert.False(string.IsNullOrEmpty(error.Description));
		}
	}
}
