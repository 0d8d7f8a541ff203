/*
 * Generates, through CodeDOM, a public static method Is<Name>Char(int ch) returning bool and adds
 * it to the given type declaration. AddRangeTestMethod builds the method signature and its
 * documentation comment, then folds one condition per character set into a single OR expression
 * that becomes the return value.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;

namespace QuaneniaSoftware.Text.LanguageGeneration
{
	public static partial class LanguageGenerator {
		/// <summary>
		/// A set whose Value equals its Name yields a single equality test; any other set yields an
		/// inclusive range, ch &gt;= property(Value) &amp;&amp; ch &lt;= property(Name), so Value
		/// is the lower bound and Name the upper.
		/// </summary>
		private static CodeExpression BuildRangeCondition(MemberHolder characterSet) {
			if (characterSet.Value == characterSet.Name) 
				return CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference("ch"), CodeBinaryOperatorType.IdentityEquality, CodeExpressionFactory.StaticPropertyReference(Capitalize(characterSet.Value)));
			else
				return CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference("ch"), CodeBinaryOperatorType.GreaterThanOrEqual, CodeExpressionFactory.StaticPropertyReference(Capitalize(characterSet.Value))), CodeBinaryOperatorType.BooleanAnd, CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference("ch"), CodeBinaryOperatorType.LessThanOrEqual, CodeExpressionFactory.StaticPropertyReference(Capitalize(characterSet.Name))));
		}
		
		private static void AddRangeTestMethod(TypeReferenceBuilder codeGeneratorHelper, CommentedTypeDeclaration codeType, string codeTypeName, IList<MemberHolder> characterSets) {
			CodeMemberMethod method;
			method = new CodeMemberMethod();
			method.Attributes = MemberAttributes.Public | MemberAttributes.Static; method.ReturnType = codeGeneratorHelper.CreateTypeReference(typeof(bool)); method.Name = string.Format("Is{0}Char", Capitalize(codeTypeName));
			// The parameter must be named "ch" because every condition from BuildRangeCondition
			// refers to a variable of that name.
			method.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(codeGeneratorHelper.CreateTypeReference(typeof(int)), "ch"));
			method.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
				CommentFormatter.FormatCommentLine("Determines if the specified character is part of the <{0}> character set.", new object[] { codeTypeName }),
				CommentFormatter.FormatTemplatePair("ch", string.Empty),
				CommentFormatter.FormatIndentedText("<returns>->(<see langword=\"true\"/> if the character is part of the character set; otherwise, <see langword=\"false\"/>.)")
			}));
			
			// The first set seeds the expression, and each later one is joined with BooleanOr on
			// the right, so three sets give ((c1 || c2) || c3).
			CodeExpression searchExpression = null;
			foreach (MemberHolder characterSet in characterSets) {
				if (searchExpression == null)
					searchExpression = BuildRangeCondition(characterSet);
				else
					searchExpression = CodeExpressionFactory.BinaryOperation(searchExpression, CodeBinaryOperatorType.BooleanOr, BuildRangeCondition(characterSet));
			}
			
			method.Statements.Add(CodeStatementFactory.ReturnStatement(searchExpression));
			codeType.Members.Add(method);
		}
	}
}
