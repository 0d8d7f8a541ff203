/*
 * Parses C# source strings with CSharpParser and checks both the AST and the reported errors.
 * Parse puts the text in a TextDocument and passes its current snapshot to the parser in a
 * ParseRequest, then casts the result to ILLParseData. Errors turns each error into
 * "line:character description" with zero-based positions, so one array comparison checks every
 * error and where it is. The first test walks a whole class down to single expressions, and the
 * second checks recovery after a syntax error. The others each trigger particular language rules
 * and compare the message from SR and its position.
 */
using System.Linq;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class CSharpTests {

		private static ILLParseData Parse(string text) {
			CSharpParser parser = new CSharpParser();
			TextDocument document = new TextDocument();
			document.SetText(text);
			return (ILLParseData)parser.Parse(new ParseRequest("test.cs", document.CurrentSnapshot, parser));
		}

		private static string[] Errors(ILLParseData data) {
			return data.Errors.Select(error => error.PositionRange.StartPosition.Line + ":" + error.PositionRange.StartPosition.Character + " " + error.Description).ToArray();
		}

		[Fact]
		public void FileWithUsingsNamespaceAndClassParsesIntoTheAst() {
			ILLParseData data = Parse(string.Join("\n", new string[] {
				"using System;",
				"using System.Text;",
				"namespace N.Sub {",
				"\tclass C : Base {",
				"\t\tprivate int count = 1, other;",
				"\t\tpublic string Name { get; set; }",
				"\t\tpublic C(int start) : base(start) { count = start + 2 * 3; }",
				"\t\tpublic int Add(int x, params int[] rest) {",
				"\t\t\tint y = x;",
				"\t\t\tif (y > 0) y++; else return -1;",
				"\t\t\tforeach (var r in rest) y += r;",
				"\t\t\tConsole.WriteLine(\"y\", Name.Length);",
				"\t\t\treturn y;",
				"\t\t}",
				"\t}",
				"}" }));

			Assert.Empty(data.Errors);
			CompilationUnit unit = Assert.IsType<CompilationUnit>(data.Ast);
			UsingDirectiveSection usings = Assert.IsType<UsingDirectiveSection>(unit.Members[0]);
			Assert.Equal(new string[] { "System", "System.Text" }, usings.Directives.Cast<UsingDirective>().Select(x => x.Name.ToString()));
			NamespaceDeclaration namespaceDeclaration = Assert.IsType<NamespaceDeclaration>(unit.Members[1]);
			Assert.Equal("N.Sub", namespaceDeclaration.Name.ToString());
			ClassDeclaration classDeclaration = Assert.IsType<ClassDeclaration>(Assert.Single(namespaceDeclaration.Body.Members));
			Assert.Equal("C", classDeclaration.Name.Text);
			Assert.Equal("Base", Assert.Single(classDeclaration.BaseTypes).ToString());
			// Four members in source order: the field, the property, the constructor and the
			// method. The field's two declarators stay one member.
			Assert.Equal(4, classDeclaration.Body.Members.Count);

			FieldDeclaration field = Assert.IsType<FieldDeclaration>(classDeclaration.Body.Members[0]);
			Assert.Equal(Modifiers.Private, field.Modifiers);
			Assert.Equal(new string[] { "count", "other" }, field.Declarators.Select(x => x.Name.Text));
			// Each declarator carries the shared type, so "other" reports int even though the type
			// is written only once.
			Assert.Equal("int", field.Declarators[1].Type.ToString());
			// The initializer's Value is the literal's source text, "1".
			Assert.Equal("1", field.Declarators[0].Initializer.Value);

			PropertyDeclaration property = Assert.IsType<PropertyDeclaration>(classDeclaration.Body.Members[1]);
			Assert.Equal("Name", property.Name.Text);
			Assert.Equal("string", property.Type.Type.ToString());
			Assert.Equal(new AccessorKind[] { AccessorKind.Get, AccessorKind.Set }, property.Body.Accessors.Select(x => x.Kind));

			ConstructorDeclaration constructor = Assert.IsType<ConstructorDeclaration>(classDeclaration.Body.Members[2]);
			// The ": base(start)" initializer is kept as a call whose target is the simple name
			// base.
			Assert.Equal("base", ((SimpleName)constructor.Initializer.TargetExpression).Text);
			AssignmentExpression assignment = (AssignmentExpression)((ExpressionStatement)Assert.Single(constructor.Body.Statements)).Expression;
			BinaryOperatorExpression sum = Assert.IsType<BinaryOperatorExpression>(assignment.RightExpression);
			Assert.Equal(OperatorKind.Addition, sum.Operator);
			// "start + 2 * 3" must group as start + (2 * 3): the addition's right operand is the
			// multiplication, so * binds tighter than +.
			Assert.Equal(OperatorKind.Multiplication, ((BinaryOperatorExpression)sum.RightExpression).Operator);

			MethodDeclaration method = Assert.IsType<MethodDeclaration>(classDeclaration.Body.Members[3]);
			Assert.Equal("Add", method.Name.Text);
			Assert.Equal("int", method.ReturnType.Type.ToString());
			Assert.Equal(ParameterModifiers.ParameterArray, method.Parameters[1].Modifiers);
			Assert.Equal("int[]", method.Parameters[1].Type.ToString());
			// Five statements in order; the else branch belongs to the IfStatement and is not a
			// statement of its own.
			Assert.Equal(new System.Type[] { typeof(VariableDeclarationStatement), typeof(IfStatement), typeof(ForEachStatement), typeof(ExpressionStatement), typeof(ReturnStatement) },
				method.Body.Statements.Select(x => x.GetType()));
			IfStatement ifStatement = (IfStatement)method.Body.Statements[1];
			Assert.Equal(OperatorKind.GreaterThan, ((BinaryOperatorExpression)ifStatement.ConditionExpression).Operator);
			// y++ under the if's true branch parses as a postfix increment.
			Assert.Equal(OperatorKind.PostIncrement, ((UnaryOperatorExpression)((ExpressionStatement)ifStatement.TrueStatement).Expression).Operator);
			InvocationExpression call = (InvocationExpression)((ExpressionStatement)method.Body.Statements[3]).Expression;
			Assert.Equal("WriteLine", ((MemberAccess)call.TargetExpression).Name.Text);
			// The second argument, Name.Length, is a member access whose name is Length.
			Assert.Equal("Length", ((MemberAccess)call.Arguments[1].Expression).Name.Text);
		}

		[Fact]
		public void SyntaxErrorIsReportedWhereItIsAndTheRestParses() {
			ILLParseData data = Parse("class C {\n\tvoid M() { int x = 1 +; y = 2; }\n\tvoid N() { }\n}");

			IParseError error = Assert.Single(data.Errors);
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			Assert.Equal(new TextPosition(1, 23), error.PositionRange.StartPosition);
			ClassBody body = ((ClassDeclaration)((CompilationUnit)data.Ast).Members[0]).Body;
			// N still parses after the error in M, so recovery does not swallow the rest of the
			// class.
			Assert.Equal(new string[] { "M", "N" }, body.Members.Cast<MethodDeclaration>().Select(x => x.Name.Text));
			MethodBody statements = ((MethodDeclaration)body.Members[0]).Body;
			// M keeps both of its statements, the broken declaration and "y = 2", after recovery.
			Assert.Equal(2, statements.Statements.Count);
			Assert.Equal("y", ((AssignmentExpression)((ExpressionStatement)statements.Statements[1]).Expression).LeftExpression.Value);
			// Each fragment stops in the middle of a construct, and reaching the end of input must
			// still give errors.
			foreach (string text in new string[] { "class C { int x", "using A", "class C { void M() { x", "class C { void M() { int" })
				Assert.NotEmpty(Parse(text).Errors);
		}

		[Fact]
		public void ConstructorNotNamedAfterItsTypeIsReported() {
			ILLParseData data = Parse("struct S {\n\tpublic S() { }\n\tpublic T(int x) { }\n}");

			IParseError error = Assert.Single(data.Errors);
			Assert.Equal(SR.GetString(SRName.CSharpParseErrorConstructorNameInvalid), error.Description);
			Assert.Equal(new TextPositionRange(2, 8, 2, 9), error.PositionRange);
			// The misnamed constructor stays in the body next to the valid one.
			Assert.Equal(2, ((StructureDeclaration)((CompilationUnit)data.Ast).Members[0]).Body.Members.Count);
		}

		[Fact]
		public void AccessorsAreCheckedInPropertiesAndInterfaces() {
			// 0:14 is P with its empty accessor list in class C, and 1:27 is the second get of
			// I.P. Q, with get and set, gives no error.
			Assert.Equal(new string[] {
				"0:14 " + SR.GetString(SRName.CSharpParseErrorAccessorRequired),
				"1:27 " + SR.GetString(SRName.CSharpParseErrorAccessorAlreadyDefined) },
				Errors(Parse("class C { int P { } }\ninterface I { int P { get; get; } int Q { get; set; } }")));
		}

		[Fact]
		public void UsingDirectiveAfterADeclarationIsReported() {
			Assert.Equal(new string[] { "1:0 " + SR.GetString(SRName.CSharpParseErrorUsingDirectiveOrder) }, Errors(Parse("namespace N { }\nusing System;")));
		}

		[Fact]
		public void DeclarationRulesAreChecked() {
			// 0:21 is new(), which has to be the last constraint but comes before class. 0:52 is
			// the operator keyword of a unary ! declared with two parameters.
			Assert.Equal(new string[] {
				"0:21 " + SR.GetString(SRName.CSharpParseErrorConstructorConstraintOrder),
				"0:52 " + SR.GetString(SRName.CSharpParseErrorUnaryOperatorDeclarationParameterCount) },
				Errors(Parse("class C<T> where T : new(), class { public static C operator !(C a, C b) { return a; } }")));
		}

		[Fact]
		public void ExpressionThatCannotStandAloneIsReported() {
			// Only "a + b" at 0:21 is reported. The increment, the call, the assignment and the
			// object creation can each stand as a statement.
			Assert.Equal(new string[] { "0:21 " + SR.GetString(SRName.CSharpParseErrorStatementExpressionInvalid) },
				Errors(Parse("class C { void M() { a + b; x++; f(); y = 1; new C(); } }")));
		}

		[Fact]
		public void StatementInSwitchWithoutCaseLabelIsReported() {
			ILLParseData data = Parse("class C { void M() { switch (x) { f(); case 1: break; default: return; } } }");

			// 0:37 is the semicolon that ends f(), which has no case label before it. The message
			// is formatted with an empty argument.
			Assert.Equal(new string[] { "0:37 " + SR.GetString(SRName.CSharpParseErrorCaseLabelExpected, string.Empty) }, Errors(data));
			SwitchStatement switchStatement = (SwitchStatement)((MethodDeclaration)((ClassDeclaration)((CompilationUnit)data.Ast).Members[0]).Body.Members[0]).Body.Statements[0];
			// The stray statement forms no section of its own, so only "case 1" and "default"
			// remain.
			Assert.Equal(2, switchStatement.Sections.Count);
		}
	}
}
