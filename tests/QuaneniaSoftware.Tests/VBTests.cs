/*
 * Tests the VB parser: a whole file parsed into the .NET AST with the modifiers that VB leaves
 * implicit filled in, error reporting and recovery for broken statements and blocks, misplaced
 * Option and Imports statements, bad option values, line continuation, and type arguments on
 * implemented members. Parse joins its lines with "\n" and parses a plain text document's
 * snapshot, so expected positions are zero-based line and character within those lines. Type picks
 * a top-level member of the compilation unit, and Error picks the single error with a given
 * description.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class VBTests {

		private static ILLParseData Parse(params string[] lines) {
			VBParser parser = new VBParser();
			TextDocument document = new TextDocument();
			document.SetText(string.Join("\n", lines));
			return (ILLParseData)parser.Parse(new ParseRequest("test.vb", document.CurrentSnapshot, parser));
		}

		private static TypeDeclaration Type(ILLParseData data, int index) {
			return (TypeDeclaration)((CompilationUnit)data.Ast).Members[index];
		}

		private static IParseError Error(ILLParseData data, string description) {
			// Single throws unless exactly one error has this description.
			return data.Errors.Single(error => error.Description == description);
		}

		[Fact]
		public void FileParsesIntoTheAstWithImplicitModifiers() {
			ILLParseData data = Parse(
				"Option Strict On",
				"Imports System.Text",
				"Module Program",
				"    Sub Main()",
				"        Dim count As Integer = 2",
				"    End Sub",
				"End Module",
				"Class Person",
				"    Dim name As String",
				"    Sub Greet(ByVal other As String)",
				"        Console.WriteLine(other)",
				"    End Sub",
				"    Private Function Age() As Integer",
				"        Return 42",
				"    End Function",
				"    Property Title As String",
				"        Get",
				"            Return name",
				"        End Get",
				"    End Property",
				"End Class");

			Assert.Empty(data.Errors);
			CompilationUnit unit = (CompilationUnit)data.Ast;
			// The three members are the Imports section, the module and the class; the Option
			// statement is not one of them.
			Assert.Equal(3, unit.Members.Count);
			UsingDirective imports = (UsingDirective)((UsingDirectiveSection)unit.Members[0]).Directives.Single();
			Assert.Equal("System.Text", string.Join(".", imports.Name.Identifiers.Select(name => name.Text)));

			ClassDeclaration module = (ClassDeclaration)unit.Members[1];
			Assert.Equal("Program", module.Name.Text);
			// With no modifier written, the module gets Assembly access and Sub Main inside it is
			// Public and Static.
			Assert.Equal(Modifiers.Assembly, module.Modifiers);
			MethodDeclaration main = (MethodDeclaration)module.Body.Members.Single();
			Assert.Equal(Modifiers.Public | Modifiers.Static, main.Modifiers);
			VariableDeclarator count = ((VariableDeclarationStatement)main.Body.Statements.Single()).Declarators.Single();
			Assert.Equal("count", count.Name.Text);
			Assert.Equal("2", count.Initializer.Value);

			ClassDeclaration person = (ClassDeclaration)unit.Members[2];
			Assert.Equal(Modifiers.Assembly, person.Modifiers);
			IList<DotNetAstNodeBase> members = person.Body.Members;
			// A Dim field in a class comes out Private, and a Sub with no modifier comes out
			// Public.
			Assert.Equal(Modifiers.Private, ((FieldDeclaration)members[0]).Modifiers);
			MethodDeclaration greet = (MethodDeclaration)members[1];
			Assert.Equal(Modifiers.Public, greet.Modifiers);
			Assert.Equal("other", greet.Parameters.Single().Name.Text);
			Assert.IsType<InvocationExpression>(((ExpressionStatement)greet.Body.Statements.Single()).Expression);
			MethodDeclaration age = (MethodDeclaration)members[2];
			Assert.Equal(Modifiers.Private, age.Modifiers);
			// The VB type Integer is resolved to the fully qualified System.Int32.
			Assert.Equal("global::System.Int32", age.ReturnType.Type.ToString());
			PropertyDeclaration title = (PropertyDeclaration)members[3];
			Assert.Equal(Modifiers.Public, title.Modifiers);
			Assert.Equal(AccessorKind.Get, title.Body.Accessors.Single().Kind);
		}

		[Fact]
		public void BrokenStatementInBlockIsReportedAndParsingResumesAfterTheBlockEnd() {
			ILLParseData data = Parse(
				"Module M",
				"    Sub S()",
				"        While",
				"            x = 1",
				"        End While",
				"        y = 2",
				"    End Sub",
				"End Module");

			IParseError error = Assert.Single(data.Errors);
			Assert.Equal(new TextPosition(2, 13), error.PositionRange.StartPosition);
			MethodDeclaration method = (MethodDeclaration)((ClassDeclaration)Type(data, 0)).Body.Members.Single();
			Assert.Equal(2, method.Body.Statements.Count);
			Assert.IsType<WhileStatement>(method.Body.Statements[0]);
			AssignmentExpression assignment = (AssignmentExpression)((ExpressionStatement)method.Body.Statements[1]).Expression;
			Assert.Equal("y", assignment.LeftExpression.Value);
			// An Option statement without a value and a Property left open at the end of the text
			// each produce at least one error.
			foreach (string text in new string[] { "Option Strict", "Class C\n    Property P" })
				Assert.NotEmpty(Parse(text).Errors);
		}

		[Fact]
		public void OptionAndImportsAfterADeclarationAreReported() {
			ILLParseData data = Parse(
				"Class C",
				"End Class",
				"Option Strict Off",
				"Imports System");

			Assert.Equal(2, data.Errors.Count());
			// The range (2, 0)-(2, 6) covers the "Option" keyword on the line after "End Class".
			Assert.Equal(new TextPositionRange(2, 0, 2, 6), Error(data, "VBParseErrorOptionStatementOrder").PositionRange);
			Assert.Equal(new TextPosition(3, 0), Error(data, "VBParseErrorImportsStatementOrder").PositionRange.StartPosition);
		}

		[Fact]
		public void InvalidOptionValueIsReported() {
			ILLParseData data = Parse("Option Explicit Maybe");

			// The range (0, 7)-(0, 15) covers the option name "Explicit", not the bad value.
			Assert.Equal(new TextPositionRange(0, 7, 0, 15), Error(data, "The value of Option EXPLICIT is not valid: ON or OFF expected.").PositionRange);
		}

		[Fact]
		public void StatementRecoveryStopsAtTheEndOfTheLine() {
			ILLParseData data = Parse(
				"Module M",
				"    Sub S()",
				"        y = )",
				"        z = 3",
				"    End Sub",
				"End Module");

			// Character 12 of "        y = )" is the ")". Recovery stops at the end of that line,
			// so "z = 3" still parses as the second statement.
			Assert.Equal(new TextPosition(2, 12), Assert.Single(data.Errors).PositionRange.StartPosition);
			MethodDeclaration method = (MethodDeclaration)((ClassDeclaration)Type(data, 0)).Body.Members.Single();
			Assert.Equal("z", ((AssignmentExpression)((ExpressionStatement)method.Body.Statements[1]).Expression).LeftExpression.Value);
		}

		[Fact]
		public void BlockRecoverySkipsNestedBlocksWhole() {
			ILLParseData data = Parse(
				"Class A",
				"    Private x As Integer = )",
				"    Sub S()",
				"    End Sub",
				"End Class",
				"Class B",
				"End Class");

			// Only the field initializer is reported: recovery skips the rest of class A,
			// including Sub S through End Sub, as whole blocks, and B is still parsed as the
			// second type.
			Assert.Single(data.Errors);
			Assert.Equal("B", Type(data, 1).Name.Text);
		}

		[Fact]
		public void LineBreakAfterOpenParenthesisOrCommaContinuesTheLine() {
			ILLParseData data = Parse(
				"Module M",
				"    Sub S(",
				"        a As Integer,",
				"        b As Integer)",
				"    End Sub",
				"End Module");

			// No continuation character is needed, because the line breaks follow "(" and ",".
			Assert.Empty(data.Errors);
			MethodDeclaration method = (MethodDeclaration)((ClassDeclaration)Type(data, 0)).Body.Members.Single();
			Assert.Equal(new[] { "a", "b" }, method.Parameters.Select(parameter => parameter.Name.Text));
		}

		[Fact]
		public void TypeArgumentsOnImplementedMemberAreReported() {
			ILLParseData data = Parse(
				"Class C",
				"    Sub M() Implements I.M(Of Integer)",
				"    End Sub",
				"End Class");

			// Character 23 is where "I.M" starts, so the error is placed at the implemented member
			// name rather than at "(Of Integer)".
			Assert.Equal(new TextPosition(1, 23), Error(data, "Type arguments are not allowed in VBInterfaceMemberSpecifierErrorAlias.").PositionRange.StartPosition);
		}
	}
}
