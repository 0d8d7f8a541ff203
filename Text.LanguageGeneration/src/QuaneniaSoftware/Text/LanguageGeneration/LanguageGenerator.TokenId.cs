/*
 * Builds the CodeDOM declaration of the partial "{key}TokenId" class, which derives from
 * TokenIdProviderBase. It first scans the lexer's token declarations for the smallest and largest
 * IDs. Those values become the MinimumId and MaximumId override properties, which the generated
 * VerifyTokenIdInternal compares against. Each token with an ID becomes a public int constant, and
 * the two generated lookup methods find these constants by reflection. Last, for each
 * classification type key, tokens with consecutive IDs are merged into ranges and handed to
 * AddRangeTestMethod.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using QuaneniaSoftware.Text.LanguageSerialization;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.LanguageGeneration
{
	public static partial class LanguageGenerator
	{
		/// <summary>
		/// Creates the token ID class declaration for a compiled language.
		/// </summary>
		/// <param name="project">The language project.</param>
		/// <returns>The token ID class.</returns>
		public static CodeTypeDeclaration CreateTokenIdClassDeclaration(LanguageProject project)
		{
			// The project is checked first. Its lexer is used on the next lines without a check.
			if (project == null)
				throw new ArgumentNullException("project");

			// This builder is stored in UserData at the end so that its namespaces become imports.
			var typeManager = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);

			// A null TokenDeclarations collection is treated as empty; the range then defaults to
			// 0..0.
			var tokenDeclarations = project.Lexer.TokenDeclarations ?? new List<TokenDeclarationBase>();

			// Find the min & max token IDs for filtering
			var minID = int.MaxValue;
			// maxID starts at 0 rather than int.MinValue. For example, IDs 3, 5 and 9 give a range
			// of 3..9, but IDs -5 and -2 give -5..0.
			var maxID = 0;
			foreach (var tokenDeclaration in tokenDeclarations)
			{
				int? id = tokenDeclaration.Id;
				if (id != null)
				{
					// Tokens without an ID do not count here and get no constant field below.
					minID = Math.Min(minID, (int)id);
					maxID = Math.Max(maxID, (int)id);
				}
			}
			// int.MaxValue left untouched means no token had an ID, so the minimum falls back to
			// 0.
			if (minID == int.MaxValue)
				minID = 0;

			var tokenIdClassName = project.LanguageKey + "TokenId";

			// Generate class proper
			CommentedTypeDeclaration tokenIdClass = new CommentedTypeDeclaration(tokenIdClassName);
			tokenIdClass.AddBaseType(typeManager.CreateTypeReference(typeof(TokenIdProviderBase)));
			tokenIdClass.AddFormattedComment("Defines token IDs for the {0} language.", string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription);
			tokenIdClass.AddProjectHeaderComment(project);
			// Marked partial, so the emitted class can be merged with another partial declaration
			// of the same type.
			tokenIdClass.IsPartial = true;

			// Build a list of programmatic tokens that we want to force to output
			var programmaticTokenDeclarations = new List<ProgrammaticTokenDeclaration> {
				new ProgrammaticTokenDeclaration() { Key = "MinimumId" },
				new ProgrammaticTokenDeclaration() { Key = "MaximumId" },
				new ProgrammaticTokenDeclaration() { Key = "None" },
				new ProgrammaticTokenDeclaration() { Key = "SyntaxLineHasBraceMatchingContinuation", },
				new ProgrammaticTokenDeclaration() { Key = "SyntaxLineHasClosingDocumentationTags", },
				new ProgrammaticTokenDeclaration() { Key = "SyntaxLineHasOpeningDocumentationTags", }
			};
			// Remove any that are also declared in the lexer
			var redeclaredTokens = (from programmaticToken in programmaticTokenDeclarations
									join tokenDeclaration in tokenDeclarations on programmaticToken.Key equals tokenDeclaration.Key
									select programmaticToken).ToList();
			// The join matches by key, so a lexer token named "MinimumId" or "MaximumId" removes
			// the matching programmatic entry. The switch then adds no override property under
			// that name, and the lexer's token becomes a constant field instead.
			if (redeclaredTokens != null)
				foreach (var redeclaredToken in redeclaredTokens)
					programmaticTokenDeclarations.Remove(redeclaredToken);

			// Add properties for the programmatic tokens
			foreach (var programmaticTokenDeclaration in programmaticTokenDeclarations)
			{
				// Of the six programmatic keys, only MinimumId and MaximumId reach a case here.
				// The others survive the removal step but produce no member.
				switch (programmaticTokenDeclaration.Key)
				{
					case "MinimumId":
						// The scanned values become constant override properties. The generated
						// VerifyTokenIdInternal reads them by the same capitalized names.
						tokenIdClass.AddConstantProperty("Gets the minimum token ID.", MemberAttributes.Public | MemberAttributes.Override, typeManager.CreateTypeReference(typeof(int)), Capitalize(programmaticTokenDeclaration.Key), minID);
						break;
					case "MaximumId":
						tokenIdClass.AddConstantProperty("Gets the maximum token ID.", MemberAttributes.Public | MemberAttributes.Override, typeManager.CreateTypeReference(typeof(int)), Capitalize(programmaticTokenDeclaration.Key), maxID);
						break;
				}
			}

			// The attributes are reassigned on every pass, so a token without a description gets
			// null rather than the previous token's attributes.
			CodeAttributeDeclarationCollection currentFieldAttributes;
			foreach (var tokenDeclaration in tokenDeclarations)
			{
				// Tokens without an ID are skipped here, as they were in the min/max scan.
				if (tokenDeclaration.Id == null)
					continue;

				// Determine the field's description
				if (!string.IsNullOrEmpty(tokenDeclaration.Description))
					currentFieldAttributes = new CodeAttributeDeclarationCollection(new[] { new CodeAttributeDeclaration(typeManager.CreateTypeReference(typeof(DescriptionAttribute)), new CodeAttributeArgument(CodeExpressionFactory.Literal(tokenDeclaration.Description))) });
				else
					currentFieldAttributes = null;

				// Generate the field
				tokenIdClass.AddIntField(typeManager, "The token ID.", currentFieldAttributes, MemberAttributes.Const | MemberAttributes.Public, Capitalize(tokenDeclaration.Key), tokenDeclaration.Id.Value);
			}

			// Add method for verifying ID in range
			CodeMemberMethod verifyTokenIdMethod = new CodeMemberMethod();
			// The generated check is tokenId >= MinimumId && tokenId <= MaximumId. With IDs 3, 5
			// and 9, the value 4 passes even though no token has it, while 2 and 10 fail.
			verifyTokenIdMethod.Attributes = MemberAttributes.Public | MemberAttributes.Override;
			verifyTokenIdMethod.ReturnType = typeManager.CreateTypeReference(typeof(bool));
			verifyTokenIdMethod.Name = "VerifyTokenIdInternal";
			verifyTokenIdMethod.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeManager.CreateTypeReference(typeof(int)), "tokenId"));
			verifyTokenIdMethod.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
				CommentFormatter.FormatCommentLine("Indicates whether the specified token ID is valid."),
				CommentFormatter.FormatTemplatePair("tokenId", "The ID of the token to verify."),
				CommentFormatter.FormatIndentedText("<c>true</c> if the specified token ID is valid; otherwise, <c>false</c>.") }));
			verifyTokenIdMethod.Statements.Add(CodeStatementFactory.ReturnStatement(
				CodeExpressionFactory.BinaryOperation(
					CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference("tokenId"), CodeBinaryOperatorType.GreaterThanOrEqual, CodeExpressionFactory.StaticPropertyReference(Capitalize("MinimumId"))),
					CodeBinaryOperatorType.BooleanAnd,
					CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference("tokenId"), CodeBinaryOperatorType.LessThanOrEqual, CodeExpressionFactory.StaticPropertyReference(Capitalize("MaximumId"))))));
			tokenIdClass.Members.Add(verifyTokenIdMethod);

			// Add method to return token ID key
			CodeMemberMethod getTokenIdKeyMethod = new CodeMemberMethod();
			// The generated method walks the class's public static fields, the token constants,
			// and compares tokenId.Equals(field.GetValue(null)) for each. On the first match it
			// returns the field's DescriptionAttribute text if present, otherwise the field name.
			// MinimumId and MaximumId are properties, not fields, so they are never matched. When
			// two tokens share an ID, whichever field reflection lists first wins.
			getTokenIdKeyMethod.Attributes = MemberAttributes.Public | MemberAttributes.Override;
			getTokenIdKeyMethod.ReturnType = typeManager.CreateTypeReference(typeof(string));
			getTokenIdKeyMethod.Name = "GetTokenIdKeyInternal";
			getTokenIdKeyMethod.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeManager.CreateTypeReference(typeof(int)), "tokenId"));
			getTokenIdKeyMethod.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
				CommentFormatter.FormatCommentLine("Returns the key associated with a specified token ID."),
				CommentFormatter.FormatTemplatePair("tokenId", "The ID of the token."),
				CommentFormatter.FormatIndentedText("The token ID key.") }));
			getTokenIdKeyMethod.Statements.Add(
				CodeStatementFactory.VariableDeclaration(typeManager.CreateTypeReference(typeof(FieldInfo[])), "fields", CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.TypeOfName(tokenIdClassName), "GetFields",
					new CodeExpression[] { CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.TypeFieldReference(typeManager.CreateTypeReference(typeof(BindingFlags)), "Public"), CodeBinaryOperatorType.BitwiseOr, CodeExpressionFactory.TypeFieldReference(typeManager.CreateTypeReference(typeof(BindingFlags)), "Static")) })));
			getTokenIdKeyMethod.Statements.Add(CodeStatementFactory.ForLoop(typeManager, "index", 0, CodeExpressionFactory.NamedPropertyReference("fields", "Length"), new CodeStatement[] {
				CodeStatementFactory.VariableDeclaration(typeManager.CreateTypeReference(typeof(FieldInfo)), "field", CodeExpressionFactory.IndexedVariable("fields", CodeExpressionFactory.VariableReference("index"))),
				new CodeConditionStatement(
					CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("tokenId"), "Equals", new CodeExpression[] { CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("field"), "GetValue", new CodeExpression[] { CodeExpressionFactory.NullLiteral() }) }),
					new CodeStatement[] {
						CodeStatementFactory.VariableDeclaration(typeManager.CreateTypeReference(typeof(object[])), "attributes", CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("field"), "GetCustomAttributes", new CodeExpression[] { CodeExpressionFactory.TypeOf(typeManager.CreateTypeReference(typeof(DescriptionAttribute))), CodeExpressionFactory.FalseLiteral() })),
						new CodeConditionStatement(
							CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("attributes")), CodeBinaryOperatorType.BooleanAnd, CodeExpressionFactory.GreaterThanZero(CodeExpressionFactory.VariableReference("attributes.Length"))),
							new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.Cast(CodeExpressionFactory.IndexedVariable("attributes", CodeExpressionFactory.ZeroLiteral()), typeManager.CreateTypeReference(typeof(DescriptionAttribute))), "Description")) },
							new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.NamedPropertyReference("field", "Name")) })
					})
			}));
			// Reached only when no field's value equals tokenId, so the generated method then
			// returns null.
			getTokenIdKeyMethod.Statements.Add(CodeStatementFactory.ReturnNull());
			tokenIdClass.Members.Add(getTokenIdKeyMethod);

			// Add method to return token ID short key
			CodeMemberMethod getTokenIdShortKeyMethod = new CodeMemberMethod();
			// Same reflective search as GetTokenIdKeyInternal, but it always returns the field
			// name and ignores any description.
			getTokenIdShortKeyMethod.Attributes = MemberAttributes.Public | MemberAttributes.Override;
			getTokenIdShortKeyMethod.ReturnType = typeManager.CreateTypeReference(typeof(string));
			getTokenIdShortKeyMethod.Name = "GetTokenIdShortKeyInternal";
			getTokenIdShortKeyMethod.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeManager.CreateTypeReference(typeof(int)), "tokenId"));
			getTokenIdShortKeyMethod.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
				CommentFormatter.FormatCommentLine("Returns the short key associated with a specified token ID."),
				CommentFormatter.FormatTemplatePair("tokenId", "The ID of the token."),
				CommentFormatter.FormatIndentedText("The token ID short key.") }));
			getTokenIdShortKeyMethod.Statements.Add(
				CodeStatementFactory.VariableDeclaration(typeManager.CreateTypeReference(typeof(FieldInfo[])), "fields", CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.TypeOfName(tokenIdClassName), "GetFields",
					new CodeExpression[] { CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.TypeFieldReference(typeManager.CreateTypeReference(typeof(BindingFlags)), "Public"), CodeBinaryOperatorType.BitwiseOr, CodeExpressionFactory.TypeFieldReference(typeManager.CreateTypeReference(typeof(BindingFlags)), "Static")) })));
			getTokenIdShortKeyMethod.Statements.Add(CodeStatementFactory.ForLoop(typeManager, "index", 0, CodeExpressionFactory.NamedPropertyReference("fields", "Length"), new CodeStatement[] {
				CodeStatementFactory.VariableDeclaration(typeManager.CreateTypeReference(typeof(FieldInfo)), "field", CodeExpressionFactory.IndexedVariable("fields", CodeExpressionFactory.VariableReference("index"))),
				new CodeConditionStatement(
					CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("tokenId"), "Equals", new CodeExpression[] { CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("field"), "GetValue", new CodeExpression[] { CodeExpressionFactory.NullLiteral() }) }),
					new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.NamedPropertyReference("field", "Name")) })
			}));
			// Returns null when no constant has the given ID.
			getTokenIdShortKeyMethod.Statements.Add(CodeStatementFactory.ReturnNull());
			tokenIdClass.Members.Add(getTokenIdShortKeyMethod);

			// Get the distinct classification type keys
			var classificationTypeKeys = tokenDeclarations.Select(GetClassificationTypeKey).Where(IsNonEmpty).Distinct().OrderBy(Identity);
			if (classificationTypeKeys != null)
			{
				foreach (var classificationTypeKey in classificationTypeKeys)
				{
					// Holds the current key so that its Matches method can serve as the Where
					// predicate.
					var filter = new ClassificationKeyFilter();
					filter.classificationTypeKey = classificationTypeKey;

					// Build a list of ranges
					var orderedTokenDeclarations = tokenDeclarations.Where(filter.Matches).OrderBy(GetTokenId);
					var tokenIdRanges = new List<MemberHolder>();
					// Starting at int.MinValue together with the null currentIdRange means the
					// first token always opens a new range.
					var lastID = int.MinValue;
					MemberHolder currentIdRange = null;
					foreach (var tokenDeclaration in orderedTokenDeclarations)
					{
						// A token extends the open range only when its ID is exactly one more than
						// the last. For keys A=1, B=2, C=3 and D=7, this gives the ranges A..C and
						// D..D. A repeated ID, such as 2 followed by 2, opens a new range.
						if ((currentIdRange != null) && (tokenDeclaration.Id == lastID + 1))
						{
							// Continue current token ID range
							currentIdRange.Name = tokenDeclaration.Key;
							// The range's Name tracks the last key in the run, while Value keeps
							// its first key.
							lastID = tokenDeclaration.Id.Value;
						}
						else
						{
							// Finalize the current one and start a new one
							if (currentIdRange != null)
								tokenIdRanges.Add(currentIdRange);
							// A new range starts with both ends set to this token's key, so a lone
							// token forms a one-token range.
							currentIdRange = new MemberHolder();
							currentIdRange.Value = tokenDeclaration.Key;
							currentIdRange.Name = tokenDeclaration.Key;
							lastID = tokenDeclaration.Id.Value;
						}
					}
					// The last open range is added here, since the loop adds a range only when the
					// next one starts.
					if (currentIdRange != null)
						tokenIdRanges.Add(currentIdRange);

					// Add method for testing the token ID ranges
					if (tokenIdRanges.Count > 0)
						AddRangeTestMethod(typeManager, tokenIdClass, classificationTypeKey, tokenIdRanges);
				}
			}

			// Set type manager for later use
			tokenIdClass.UserData[typeof(TypeReferenceBuilder)] = typeManager;

			// The class is returned with its TypeReferenceBuilder attached, ready to be passed to
			// GenerateCodeForTypeDeclarations.
			return tokenIdClass;
		}
	}
}
