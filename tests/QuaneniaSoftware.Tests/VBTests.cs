using System.Linq;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Xunit;
using Xunit.Abstractions;

namespace QuaneniaSoftware.Tests {

	public class VBTests {

		private readonly ITestOutputHelper output;

		public VBTests(ITestOutputHelper output) {
			this.output = output;
		}

		private static ILLParseData Parse(string text) {
			VBParser parser = new VBParser();
			TextDocument document = new TextDocument();
			document.SetText(text);
			return (ILLParseData)parser.Parse(new ParseRequest("test.vb", document.CurrentSnapshot, parser));
		}

		private static string Tree(IAstNode node) {
			if (node == null)
				return "-";
			string name = node.GetType().Name;
			if (!node.HasChildren)
				return name + "[" + node.Value + "]";
			return name + "[" + node.Value + "](" + string.Join(" ", node.Children.Select(Tree)) + ")";
		}

		[Fact]
		public void Explore() {
			ILLParseData data = Parse(System.IO.File.ReadAllText("/tmp/vbgen/sample.vb"));
			output.WriteLine(Tree(data.Ast));
			foreach (IParseError error in data.Errors)
				output.WriteLine(error.PositionRange + " " + error.Description);
		}
	}
}
