/*
 * Builds the CodeDom declaration of a generated partial class derived from TokenTagger for a
 * language project. Each type reference comes from one TypeReferenceBuilder, and a single type
 * name built around the language key is reused for the private field, the second constructor
 * parameter and the public property. The public constructor passes a variable to the base
 * constructor, adds a null check and assigns the field. An override method taking an IToken is
 * added only when the project's lexer is not a DynamicLexer.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration {
	public static partial class LanguageGenerator {
		public static System.CodeDom.CodeTypeDeclaration CreateTokenTaggerClassDeclaration(QuaneniaSoftware.Text.LanguageSerialization.LanguageProject project) {
			// The same key is passed to every Module.Decrypt call below.
			int key = 1;

			// A null project fails at once, before any declaration is built.
			if (project == null)
				throw new System.ArgumentNullException(global::Module.Decrypt("", key));

			// Configured from the project's OutputFullyQualifiedTypeNames setting. The builder is
			// stored in the declaration's UserData at the end.
			global::TypeReferenceBuilder typeBuilder = new global::TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
			// Checked later to decide whether the override method is emitted.
			bool isDynamicLexer = project.Lexer is QuaneniaSoftware.Text.LanguageSerialization.DynamicLexer;

			string className = project.LanguageKey + global::Module.Decrypt("", key);
			global::CommentedTypeDeclaration declaration = new global::CommentedTypeDeclaration(className);
			declaration.AddBaseType(typeBuilder.CreateTypeReference(typeof(QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger)));
			string headerFormat = global::Module.Decrypt("", key);
			// Uses LanguageDescription when it has text and falls back to LanguageKey when it is
			// null or empty. For example, key "Foo" with an empty description formats the header
			// with "Foo".
			declaration.AddFormattedComment(headerFormat, new object[] { string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription });
			declaration.AddProjectHeaderComment(project);
			// Marking the class partial lets other partial declarations of the same class add
			// members to it.
			declaration.IsPartial = true;

			// Prefix text, the language key, then suffix text. The field, parameter, property and
			// constructor comment all use this one string, so they always name the same type.
			string memberTypeName = global::Module.Decrypt("", key) + project.LanguageKey + global::Module.Decrypt("", key);
			declaration.AddField(null, null, System.CodeDom.MemberAttributes.Private, typeBuilder.CreateNamedTypeReference(memberTypeName, new string[0]), global::Module.Decrypt("", key), null);

			System.CodeDom.CodeConstructor constructor = new System.CodeDom.CodeConstructor();
			constructor.Attributes = System.CodeDom.MemberAttributes.Public;
			constructor.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateTypeReference(typeof(ICodeDocument)), global::Module.Decrypt("", key)));
			constructor.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateNamedTypeReference(memberTypeName, new string[0]), global::Module.Decrypt("", key)));
			constructor.BaseConstructorArgs.Add(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", key)));
			// Three documentation lines: a summary formatted with the class name and two template
			// pairs, the second embedding memberTypeName.
			string[] constructorComments = new string[3];
			string summaryFormat = global::Module.Decrypt("", key);
			constructorComments[0] = global::CommentFormatter.FormatCommentLine(summaryFormat, new object[] { className });
			constructorComments[1] = global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", key), global::Module.Decrypt("", key));
			constructorComments[2] = global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", key), global::Module.Decrypt("", key) + memberTypeName + global::Module.Decrypt("", key));
			constructor.Comments.Add(global::CommentFormatter.CreateCommentStatement(constructorComments));
			// The constructor is added before its statements, which still appear in the output
			// because the same object is filled in afterwards.
			declaration.Members.Add(constructor);
			constructor.Statements.Add(global::CodeStatementFactory.ArgumentNullCheck(typeBuilder, global::Module.Decrypt("", key)));
			// An empty snippet statement separates the null check from the commented field
			// assignment that follows.
			constructor.Statements.Add(global::CodeStatementFactory.EmptySnippetStatement());
			constructor.Statements.Add(global::CodeStatementFactory.CommentStatement(global::Module.Decrypt("", key)));
			constructor.Statements.Add(new System.CodeDom.CodeAssignStatement(global::CodeExpressionFactory.ThisFieldReference(global::Module.Decrypt("", key)), global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", key))));

			// Public with Final, so the property is not virtual. Its name wraps memberTypeName in
			// extra text.
			declaration.AddProperty(global::Module.Decrypt("", key) + memberTypeName + global::Module.Decrypt("", key), null, System.CodeDom.MemberAttributes.Public | System.CodeDom.MemberAttributes.Final, typeBuilder.CreateNamedTypeReference(memberTypeName, new string[0]), global::Module.Decrypt("", key), global::Module.Decrypt("", key), false);

			if (!isDynamicLexer) {
				System.CodeDom.CodeMemberMethod method = new System.CodeDom.CodeMemberMethod();
				// Override means this method replaces a virtual or abstract member of the
				// TokenTagger base type.
				method.Attributes = System.CodeDom.MemberAttributes.Public | System.CodeDom.MemberAttributes.Override;
				method.Name = global::Module.Decrypt("", key);
				method.ReturnType = typeBuilder.CreateTypeReference(typeof(IClassificationType));
				string[] methodComments = new string[3];
				methodComments[0] = global::CommentFormatter.FormatCommentLine(global::Module.Decrypt("", key));
				methodComments[1] = global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", key), global::Module.Decrypt("", key));
				methodComments[2] = global::CommentFormatter.FormatIndentedText(global::Module.Decrypt("", key));
				method.Comments.Add(global::CommentFormatter.CreateCommentStatement(methodComments));
				method.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.IToken)), global::Module.Decrypt("", key)));
				// The generated body holds only this comment statement.
				method.Statements.Add(global::CodeStatementFactory.CommentStatement(global::Module.Decrypt("", key)));
				declaration.Members.Add(method);
			}

			declaration.UserData[typeof(global::TypeReferenceBuilder)] = typeBuilder;
			return declaration;
		}
	}
}
