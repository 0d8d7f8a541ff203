/*
 * Builds the CodeDOM declaration of the partial "{key}Language" class, which derives from
 * SyntaxLanguage and whose constructor wires up services in the generated code. The project's
 * lexer kind picks the constructor body. A DataflowLexer adds code that opens a resource or file
 * stream, deserializes it, and registers lexer and parser services. A DynamicLexer adds an ILexer
 * registration and one more call. Example text adds an IExampleTextProvider registration. As with
 * the other generators, the TypeReferenceBuilder is left in UserData so that
 * GenerateCodeForTypeDeclarations can emit its imports.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration {
    using System;
    using System.IO;
    using System.CodeDom;
    using System.Collections.Generic;
    
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.LanguageSerialization;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    
    
    /// <summary>Provides utility methods for generating language class code.</summary>
    public static partial class LanguageGenerator {
        /// <summary>Returns the CodeDOM language class declaration for the given project.</summary>
        public static CodeTypeDeclaration CreateSyntaxLanguageClassDeclaration(LanguageProject project) {
            TypeReferenceBuilder factory;
            string languageClassFullyQualifiedName;
            CommentedTypeDeclaration languageClass;
            CodeConstructor ctor;
            // The null check comes before the builder is created, so nothing is built for a null
            // project.
            if (project == null) throw new ArgumentNullException("project");
			factory = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
			// The class name: the language key "Css" gives "CssLanguage". The same name appears in
			// the constructor comment and, for dataflow lexers, in the generated typeof that
			// locates the assembly.
			languageClassFullyQualifiedName = project.LanguageKey + "Language";
			languageClass = new CommentedTypeDeclaration(languageClassFullyQualifiedName);
			languageClass.AddBaseType(factory.CreateTypeReference(typeof(QuaneniaSoftware.Text.Implementation.SyntaxLanguage)));
			languageClass.AddFormattedComment("The {0} language definition.", new object[] { string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription });
			languageClass.AddProjectHeaderComment(project);
			languageClass.IsPartial = true;
			
			// Constructor
			ctor = new CodeConstructor();
			ctor.Attributes = MemberAttributes.Public;
			// The generated constructor passes the description to the base constructor, or the
			// language key when the description is empty.
			ctor.BaseConstructorArgs.Add(CodeExpressionFactory.Literal(string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription));
			ctor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] { CommentFormatter.FormatCommentLine("Initializes a new instance of the <see cref=\"{0}\"/> class.", new object[] { languageClassFullyQualifiedName }) }));
			languageClass.Members.Add(ctor);

			// this.Lexer
			object lexer = project.Lexer;
			// At most one of these casts succeeds. Both are null when the project has no lexer or
			// a lexer of another kind, and then only the common statements and the example-text
			// registration follow.
			DynamicLexer dynamicLexer = lexer as DynamicLexer;
			DataflowLexer dataflowLexer = lexer as DataflowLexer;
			bool isDynamicLexer = dynamicLexer != null;
			// Each section of the generated constructor starts with an empty snippet and a comment
			// line, which keeps sections apart in the emitted source.
			ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
			ctor.Statements.Add(CodeStatementFactory.CommentStatement("Lexer"));
			string lexerTypeName = project.LanguageKey + "Lexer";
			// This part is emitted for every lexer kind, including none: the generated code
			// declares a local "lexer" of type {key}Lexer, creates it with no arguments, and then
			// calls lexer.RegisterService().
			ctor.Statements.Add(CodeStatementFactory.VariableDeclaration(factory.CreateNamedTypeReference(lexerTypeName, new string[0]), "lexer", new CodeObjectCreateExpression(factory.CreateNamedTypeReference(lexerTypeName, new string[0]), new CodeExpression[0])));
			ctor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.VariableReference("lexer"), "RegisterService", new CodeExpression[0]));
			if (dataflowLexer != null) {
				// Deserialize the data
				CodeTypeReference vfabtr = factory.CreateNamedTypeReference("Var", new string[0]);
				ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				ctor.Statements.Add(CodeStatementFactory.CommentStatement("Deserialize FABTs"));
				ctor.Statements.Add(CodeStatementFactory.VariableDeclaration(factory.CreateTypeReference(typeof(Stream)), "mstream", CodeExpressionFactory.NullLiteral()));
				ctor.Statements.Add(CodeStatementFactory.VariableDeclaration(vfabtr, "fabtr", CodeExpressionFactory.NullLiteral()));
				// A non-empty manifest resource name selects loading from an assembly resource;
				// otherwise the image is read from a file path.
				if (!String.IsNullOrEmpty(dataflowLexer.ImageFile.ManifestResourceStreamName)) {
					if (!String.IsNullOrEmpty(dataflowLexer.ImageFile.AssemblyName)) {
						// With an assembly name, the generated code loads that assembly at run
						// time through SyntaxLanguage.LoadAssemblyFromName; the else branch uses
						// the assembly that holds the generated language class.
						ctor.Statements.Add(CodeStatementFactory.VariableDeclaration(factory.CreateTypeReference(typeof(System.Reflection.Assembly)), "asm", CodeExpressionFactory.InvokeMethod(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(SyntaxLanguage))), "LoadAssemblyFromName", new CodeExpression[] { CodeExpressionFactory.Literal(dataflowLexer.ImageFile.AssemblyName) })));
					} else {
						ctor.Statements.Add(CodeStatementFactory.VariableDeclaration(factory.CreateTypeReference(typeof(System.Reflection.Assembly)), "asm", CodeExpressionFactory.InvokeMethod(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(System.Reflection.Assembly))), "GetAssembly", new CodeExpression[] { CodeExpressionFactory.TypeOfName(languageClassFullyQualifiedName) })));
					}
					// mstream is assigned only when asm is non-null; otherwise it stays null and
					// the deserialization block below is skipped.
					ctor.Statements.Add(
						new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("asm")), new CodeStatement[] {
							new CodeAssignStatement(CodeExpressionFactory.VariableReference("mstream"), CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference("asm"), "GetManifestResourceStream", new CodeExpression[] { CodeExpressionFactory.Literal(dataflowLexer.ImageFile.ManifestResourceStreamName) })) }));
				} else {
					// The file path is combined with Directory.GetCurrentDirectory() when the
					// generated code runs. A relative ImageFile.FilePath therefore resolves
					// against the process's working directory at that time.
					ctor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.VariableReference("mstream"), CodeExpressionFactory.InvokeMethod(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(File))), "OpenRead", new CodeExpression[] {
						CodeExpressionFactory.InvokeMethod(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(Path))), "Combine", new CodeExpression[] {
							CodeExpressionFactory.InvokeMethod(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(Directory))), "GetCurrentDirectory", new CodeExpression[0]),
							CodeExpressionFactory.Literal(dataflowLexer.ImageFile.FilePath) }) })));
				}
				// The generated try block builds a reader over mstream, looks up an entry indexed
				// by the project's ParserName, and assigns its Deserialize() result to fabtr.
				// There are no catch clauses, so an exception still disposes mstream in the
				// finally block and then propagates out of the constructor.
				ctor.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("mstream")), new CodeStatement[] {
					new CodeTryCatchFinallyStatement(
						new CodeStatement[] {
							CodeStatementFactory.VariableDeclaration(factory.CreateNamedTypeReference("", new string[0]), "", new CodeObjectCreateExpression(factory.CreateNamedTypeReference("", new string[0]), CodeExpressionFactory.VariableReference(""), CodeExpressionFactory.Literal(false))),
							CodeStatementFactory.VariableDeclaration(factory.CreateNamedTypeReference("", new string[0]), "", CodeExpressionFactory.IndexedProperty(CodeExpressionFactory.VariableReference(""), "", CodeExpressionFactory.Literal(dataflowLexer.ParserName))),
							new CodeAssignStatement(CodeExpressionFactory.VariableReference("fabtr"), CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.VariableReference(""), "Deserialize", new CodeExpression[0])) },
						new CodeCatchClause[0],
						new CodeStatement[] { 
							CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.VariableReference("mstream"), "Dispose", new CodeExpression[0]) }) }));

				// These statements are collected here and emitted inside the if (lexer != null)
				// block added after them.
				List<CodeStatement> lexerCtorStatements = new List<CodeStatement>();
				lexerCtorStatements.Add(CodeStatementFactory.CommentStatement(""));
				// Registers an ILexer service built as new Lexer(lexer) around the generated
				// local.
				lexerCtorStatements.Add(CodeStatementFactory.GenericMethodCallStatement(CodeExpressionFactory.ThisReference(), "RegisterService", new CodeTypeReference[] { factory.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.ILexer)) }, new CodeExpression[] { new CodeObjectCreateExpression(factory.CreateNamedTypeReference("Lexer", new string[0]), CodeExpressionFactory.VariableReference("lexer")) }));
				lexerCtorStatements.Add(CodeStatementFactory.EmptySnippetStatement());
				lexerCtorStatements.Add(CodeStatementFactory.CommentStatement(""));
				lexerCtorStatements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.ThisReference(), "", new CodeExpression[] { new CodeObjectCreateExpression(factory.CreateNamedTypeReference("", new string[0]), CodeExpressionFactory.VariableReference("lexer"), CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(""), "")) }));
				lexerCtorStatements.Add(CodeStatementFactory.EmptySnippetStatement());
				lexerCtorStatements.Add(CodeStatementFactory.CommentStatement(""));
				// The generated code installs a ThreadedParseRequestDispatcher only when
				// AmbientParseRequestDispatcherProvider.Dispatcher is null, so an existing
				// dispatcher is kept.
				lexerCtorStatements.Add(new CodeConditionStatement(CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.PropertyReference(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(AmbientParseRequestDispatcherProvider))), "Dispatcher"), CodeBinaryOperatorType.IdentityEquality, CodeExpressionFactory.NullLiteral()), new CodeStatement[] {
					new CodeAssignStatement(CodeExpressionFactory.PropertyReference(new CodeTypeReferenceExpression(factory.CreateTypeReference(typeof(AmbientParseRequestDispatcherProvider))), "Dispatcher"), new CodeObjectCreateExpression(factory.CreateTypeReference(typeof(ThreadedParseRequestDispatcher)), new CodeExpression[0])) }));
				lexerCtorStatements.Add(CodeStatementFactory.EmptySnippetStatement());
				lexerCtorStatements.Add(CodeStatementFactory.CommentStatement(""));
				// Registers the IParser service as new Parser(lexer), created after the dispatcher
				// check.
				lexerCtorStatements.Add(CodeStatementFactory.GenericMethodCallStatement(CodeExpressionFactory.ThisReference(), "RegisterService", new CodeTypeReference[] { factory.CreateTypeReference(typeof(IParser)) }, new CodeExpression[] { new CodeObjectCreateExpression(factory.CreateNamedTypeReference("Parser", new string[0]), CodeExpressionFactory.VariableReference("lexer")) }));
				ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				ctor.Statements.Add(CodeStatementFactory.CommentStatement(""));
				ctor.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("lexer")), lexerCtorStatements.ToArray()));
			}
			else {
				if (dynamicLexer != null) {
					ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
					ctor.Statements.Add(CodeStatementFactory.CommentStatement(""));
					// For a dynamic lexer, the generated code registers an ILexer service created
					// as new {key}Lexer with one variable argument.
					ctor.Statements.Add(CodeStatementFactory.GenericMethodCallStatement(CodeExpressionFactory.ThisReference(), "RegisterService", new CodeTypeReference[] { factory.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.ILexer)) }, new CodeExpression[] {
						new CodeObjectCreateExpression(factory.CreateNamedTypeReference(project.LanguageKey + "Lexer", new string[0]), isDynamicLexer ? new CodeExpression[] { CodeExpressionFactory.VariableReference("") } : new CodeExpression[0]) }));
				}
				if (isDynamicLexer) {
					ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
					ctor.Statements.Add(CodeStatementFactory.CommentStatement(""));
					// This calls a method on this with a new object whose type name starts with
					// the language key and whose single argument is a variable reference.
					ctor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.ThisReference(), "", new CodeExpression[] {
						new CodeObjectCreateExpression(factory.CreateNamedTypeReference(project.LanguageKey + "", new string[0]), CodeExpressionFactory.VariableReference("")) }));
				}
			}

			// this.ExampleText
			if (!String.IsNullOrEmpty(project.ExampleText)) {
				// Emitted only for non-empty example text, the same test GenerateFiles uses before
				// it emits {key}ExampleTextProvider, so the registration and the class appear
				// together.
				ctor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				ctor.Statements.Add(CodeStatementFactory.CommentStatement(""));
				ctor.Statements.Add(CodeStatementFactory.GenericMethodCallStatement(CodeExpressionFactory.ThisReference(), "RegisterService", new CodeTypeReference[] { factory.CreateTypeReference(typeof(IExampleTextProvider)) }, new CodeExpression[] { new CodeObjectCreateExpression(factory.CreateNamedTypeReference(project.LanguageKey + "ExampleTextProvider", new string[0]), new CodeExpression[0]) }));
			}

			// Stored so that GenerateCodeForTypeDeclarations emits this builder's imports for the
			// class.
			languageClass.UserData[typeof(TypeReferenceBuilder)] = factory;
			return languageClass;
		}
	}
}
