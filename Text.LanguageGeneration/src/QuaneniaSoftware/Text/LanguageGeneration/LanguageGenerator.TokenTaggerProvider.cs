/*
 * Builds the CodeDom declaration of a language's token tagger provider class from a
 * LanguageProject, with all names derived from the project's LanguageKey.
 * CreateTokenTaggerProviderClassDeclaration adds, in order, a nested private TaggerFactory class,
 * a public constructor storing the classification type provider, a generic GetTags method and, for
 * output languages only, a TagTypes property. One TypeReferenceBuilder creates every type
 * reference and is stored in the declaration's UserData on return. The small static helpers and
 * nested classes after it wrap single member reads, comparisons and expression constructions.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.LanguageSerialization;
    using QuaneniaSoftware.Text.Tagging;
    using System;
    using System.CodeDom;
    using System.Collections.Generic;

    /// <summary>
    /// Provides language generation methods.
    /// </summary>
    public static partial class LanguageGenerator {

        /// <summary>
        /// Creates a token tagger provider type declaration.
        /// </summary>
        /// <param name="project">The <see cref="LanguageProject"/> representing the language.</param>
        public static CodeTypeDeclaration CreateTokenTaggerProviderClassDeclaration(LanguageProject project) {
            // Get the CodeDom type converter
            TypeReferenceBuilder typeConverter;

            string implementationTypeName;

            // The project is checked before any use, so a null project throws
            // ArgumentNullException and nothing is built.
            if (project == null)
                throw new ArgumentNullException("project");
            // This one builder creates every type reference in the generated class, so all of them
            // follow the project's OutputFullyQualifiedTypeNames choice.
            typeConverter = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);

            // With LanguageKey "Foo" this gives "FooTokenTaggerProvider", and the next line gives
            // "FooTokenTagger", the tagger type that the provider and factory create.
            string providerTypeName = project.LanguageKey + "TokenTaggerProvider";
            implementationTypeName = project.LanguageKey + "TokenTagger";
            var providerTypeDeclaration = new CommentedTypeDeclaration(providerTypeName);
            // The first base type is the generic TaggerProviderBase<FooTokenTagger>, created by
            // name; the second is the ICodeDocumentTaggerProvider interface that GetTags and
            // TagTypes are declared to implement.
            providerTypeDeclaration.AddBaseType(typeConverter.CreateNamedTypeReference("TaggerProviderBase", new string[] { implementationTypeName }));
            providerTypeDeclaration.AddBaseType(typeConverter.CreateTypeReference(typeof(ICodeDocumentTaggerProvider)));

            // Add the comment
            string languageDescription;
            // A null or empty description falls back to the language key, so the class comment
            // always names the language.
            if (!String.IsNullOrEmpty(project.LanguageDescription))
                languageDescription = project.LanguageDescription;
            else
                languageDescription = project.LanguageKey;
            providerTypeDeclaration.AddFormattedComment("Provides <c>{0}</c> instances for the {1} language.", new object[] { implementationTypeName, languageDescription });
            providerTypeDeclaration.AddProjectHeaderComment(project);
            // The generated class is emitted as partial, so other partial declarations of the same
            // class can be merged with it by the compiler.
            providerTypeDeclaration.IsPartial = true;

            // For key "Foo" this is "IFooClassificationTypeProvider"; the private field declared
            // next is set by the public constructor and read by the factory's CreateTagger.
            string classificationTypeProviderTypeName = "I" + project.LanguageKey + "ClassificationTypeProvider";
            providerTypeDeclaration.AddField(null, null, MemberAttributes.Private, typeConverter.CreateNamedTypeReference(classificationTypeProviderTypeName, new string[0]), "classificationTypeProvider", null);

            #region 1.  Create the tagger factory class
            // The nested factory stores a document and its owning provider, so its parameterless
            // CreateTagger can be wrapped in the Func delegate that GetTags passes to
            // GetOrCreateSingleton.
            string factoryTypeName = "TaggerFactory";
            var factoryTypeDeclaration = new CommentedTypeDeclaration(factoryTypeName);
            factoryTypeDeclaration.Attributes = MemberAttributes.Private;
            factoryTypeDeclaration.AddField(null, null, MemberAttributes.Private, typeConverter.CreateTypeReference(typeof(ICodeDocument)), "document", null);
            factoryTypeDeclaration.AddField(null, null, MemberAttributes.Private, typeConverter.CreateNamedTypeReference(providerTypeName, new string[0]), "provider", null);
            factoryTypeDeclaration.AddFormattedComment("Creates <c>{0}</c> instances for a document.", new object[] { implementationTypeName });
            providerTypeDeclaration.Members.Add(factoryTypeDeclaration);

            CodeConstructor constructor = new CodeConstructor();
            // MemberAttributes.Assembly makes the factory constructor internal.
            constructor.Attributes = MemberAttributes.Assembly;
            constructor.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeConverter.CreateNamedTypeReference(providerTypeName, new string[0]), "provider"));
            constructor.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeConverter.CreateTypeReference(typeof(ICodeDocument)), "document"));

            // Add comment
            constructor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
                CommentFormatter.FormatCommentLine("Initializes a new instance of the <c>{0}</c> class.", new object[] { factoryTypeName }),
                CommentFormatter.FormatTemplatePair("provider", "The owner <c>" + providerTypeName + "</c>."),
                CommentFormatter.FormatTemplatePair("document", "The document for which to create <c>{0}</c> instances.", new object[] { implementationTypeName })
                }));
            factoryTypeDeclaration.Members.Add(constructor);
            // The generated factory constructor only copies its two arguments into fields and
            // emits no null checks.
            constructor.Statements.Add(CodeStatementFactory.CommentStatement("Initialize"));
            constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference("provider"), CodeExpressionFactory.VariableReference("provider")));
            constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference("document"), CodeExpressionFactory.VariableReference("document")));

            CodeMemberMethod method = new CodeMemberMethod();
            method.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            method.Name = "CreateTagger";
            method.ReturnType = typeConverter.CreateNamedTypeReference(implementationTypeName, new string[0]);

            // Add comment
            method.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
                CommentFormatter.FormatCommentLine("Creates a new <c>{0}</c> instance.", new object[] { implementationTypeName }),
                CommentFormatter.FormatSingle("A new <c>{0}</c> instance.", new object[] { implementationTypeName })
                }));
            // The generated body is "return new FooTokenTagger(this.document,
            // this.provider.classificationTypeProvider);", which reads the provider's private
            // field; C# permits this because the factory is nested inside the provider.
            method.Statements.Add(CodeStatementFactory.ReturnStatement(new CodeObjectCreateExpression(
                typeConverter.CreateNamedTypeReference(implementationTypeName, new string[0]),
                new CodeExpression[] {
                    CodeExpressionFactory.ThisFieldReference("document"),
                    CodeExpressionFactory.FieldReference(CodeExpressionFactory.ThisFieldReference("provider"), "classificationTypeProvider")
                })));
            factoryTypeDeclaration.Members.Add(method);
            #endregion

            #region 2.  Create the constructor
            // The constructor variable is reused here for the provider's own public constructor;
            // the factory constructor was already added to the factory's members.
            constructor = new CodeConstructor();
            constructor.Attributes = MemberAttributes.Public;
            constructor.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeConverter.CreateNamedTypeReference(classificationTypeProviderTypeName, new string[0]), "classificationTypeProvider"));

            // Add comment
            constructor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
                CommentFormatter.FormatCommentLine("Initializes a new instance of the <c>{0}</c> class.", new object[] { providerTypeName }),
                CommentFormatter.FormatTemplatePair("classificationTypeProvider", "The <c>" + classificationTypeProviderTypeName + "</c> to use.")
                }));
            providerTypeDeclaration.Members.Add(constructor);
            // The generated constructor first rejects a null classificationTypeProvider, then
            // emits a blank line, then stores the argument in the field.
            constructor.Statements.Add(CodeStatementFactory.ArgumentNullCheck(typeConverter, "classificationTypeProvider"));
            constructor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
            constructor.Statements.Add(CodeStatementFactory.CommentStatement("Initialize"));
            constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference("classificationTypeProvider"), CodeExpressionFactory.VariableReference("classificationTypeProvider")));
            #endregion

            #region 3.  Create GetTags<TTag>()
            // GetTags is generic over TTag, constrained to ITag, returns IEnumerable<TTag> and
            // takes the ICodeDocument.
            CodeMemberMethod getTaggerMethodDeclaration = new CodeMemberMethod();
            getTaggerMethodDeclaration.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            getTaggerMethodDeclaration.Name = "GetTags";
            getTaggerMethodDeclaration.ReturnType = typeConverter.CreateNamedTypeReference("global::System.Collections.Generic.IEnumerable", new string[] { "TTag" });

            // Add comment
            getTaggerMethodDeclaration.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
                CommentFormatter.FormatCommentLine("Gets an enumerable of the tags for the specified <see cref=\"T:QuaneniaSoftware.Text.ICodeDocument\"/>."),
                CommentFormatter.FormatKeyValue("TTag", "The type of tag to return.  The type must inherit from <see cref=\"T:QuaneniaSoftware.Text.Tagging.ITag\"/>."),
                CommentFormatter.FormatTemplatePair("document", "The <see cref=\"T:QuaneniaSoftware.Text.ICodeDocument\"/> that is the target of this operation."),
                CommentFormatter.FormatIndentedText("An enumerable of the requested tag type for the specified <see cref=\"T:QuaneniaSoftware.Text.ICodeDocument\"/>, if the tag type is supported; otherwise, <c>null</c>.")
                }));

            getTaggerMethodDeclaration.ImplementationTypes.Add(typeConverter.CreateTypeReference(typeof(ICodeDocumentTaggerProvider)));
            CodeTypeParameter typeParameter = new CodeTypeParameter("TTag");
            typeParameter.Constraints.Add(typeConverter.CreateTypeReference(typeof(ITag)));
            getTaggerMethodDeclaration.TypeParameters.Add(typeParameter);
            getTaggerMethodDeclaration.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(typeConverter.CreateTypeReference(typeof(ICodeDocument)), "document"));

            // The generated condition is
            // typeof(IEnumerable<TTag>).IsAssignableFrom(typeof(FooTokenTagger)), so a tagger is
            // returned only when FooTokenTagger can be used as an enumerable of the requested tag
            // type.
            CodeMethodInvokeExpression condition = CodeExpressionFactory.InvokeMethod(
                CodeExpressionFactory.TypeOf(getTaggerMethodDeclaration.ReturnType),
                "IsAssignableFrom",
                new CodeExpression[] { CodeExpressionFactory.TypeOf(typeConverter.CreateNamedTypeReference(implementationTypeName, new string[0])) });

            // The true branch has exactly two statements: create a TaggerFactory for this provider
            // and document, then return the tagger fetched through it.
            CodeStatement[] trueStatements = new CodeStatement[2];
            trueStatements[0] = CodeStatementFactory.VariableDeclaration(
                typeConverter.CreateNamedTypeReference("TaggerFactory", new string[0]),
                "factory",
                new CodeObjectCreateExpression(
                    typeConverter.CreateNamedTypeReference("TaggerFactory", new string[0]),
                    new CodeExpression[] {
                        CodeExpressionFactory.ThisReference(),
                        CodeExpressionFactory.VariableReference("document")
                    }));
            CodePropertyReferenceExpression propertiesReference = CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference("document"), "Properties");
            // The generated call is
            // document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new
            // Func<FooTokenTagger>(factory.CreateTagger)), cast to IEnumerable<TTag>. The
            // ITagger<ITokenTag> type is the key in the document's properties, and the factory
            // delegate is what supplies the instance.
            trueStatements[1] = CodeStatementFactory.ReturnStatement(
                CodeExpressionFactory.Cast(
                    CodeExpressionFactory.InvokeMethod(
                        propertiesReference,
                        "GetOrCreateSingleton",
                        new CodeExpression[] {
                            CodeExpressionFactory.TypeOf(typeConverter.CreateTypeReference(typeof(ITagger<ITokenTag>))),
                            new CodeDelegateCreateExpression(
                                new CodeTypeReference("System.Func", new CodeTypeReference[] { typeConverter.CreateNamedTypeReference(implementationTypeName, new string[0]) }),
                                CodeExpressionFactory.VariableReference("factory"),
                                "CreateTagger")
                        }),
                    getTaggerMethodDeclaration.ReturnType));

            // When the tag type is not supported, the generated method returns null, as its
            // documentation comment states.
            CodeStatement[] falseStatements = new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.NullLiteral()) };
            getTaggerMethodDeclaration.Statements.Add(new CodeConditionStatement(condition, trueStatements, falseStatements));

            providerTypeDeclaration.Members.Add(getTaggerMethodDeclaration);
            #endregion

            // TagTypes is emitted only when IsOutputLanguage returns true for the project;
            // otherwise the class has no such property.
            if (IsOutputLanguage(project))
            {// Property:  TagTypes
                var property = new CodeMemberProperty();
                property.Attributes = MemberAttributes.Public | MemberAttributes.Overloaded | MemberAttributes.Final;
                property.Name = "TagTypes";
                property.Type = typeConverter.CreateTypeReference(typeof(IEnumerable<Type>));

                // Add comment
                property.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] { CommentFormatter.FormatDocumentation("Gets a collection of the supported tagger types.") }));
                property.ImplementationTypes.Add(typeConverter.CreateTypeReference(typeof(ICodeDocumentTaggerProvider)));

                // The getter returns base.Default, a property that must exist on the generated
                // base class.
                property.GetStatements.Add(CodeStatementFactory.ReturnStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.BaseReference(), "Default")));

                providerTypeDeclaration.Members.Add(property);
            }

            // Store the type reference builder instance
            providerTypeDeclaration.UserData[typeof(TypeReferenceBuilder)] = typeConverter;
            // The declaration is returned carrying the same TypeReferenceBuilder in UserData under
            // the TypeReferenceBuilder type key, so code that receives it can create references
            // with the same naming settings.
            return providerTypeDeclaration;
        }

        /// <summary>
        /// True only for properties holding a single AST node or a list of AST nodes; every other
        /// property type gives false.
        /// </summary>
        private static bool IsAstNodeReference(AstNodeProperty property) =>
            property.PropertyType == AstNodePropertyType.AstNode || property.PropertyType == AstNodePropertyType.AstNodeList;

        private static string GetAstNodePropertyKey(AstNodeProperty property) =>
            property.Key;

        private static string GetProgrammaticLexicalStateKey(ProgrammaticLexicalState state) =>
            state.Key;

        private static string GetLexicalStateBaseKey(LexicalStateBase state) =>
            state.Key;

        /// <summary>
        /// The programmatic state is ignored and the second argument is returned unchanged.
        /// </summary>
        private static LexicalStateBase SelectLexicalState(ProgrammaticLexicalState programmaticState, LexicalStateBase state) =>
            state;

        private static string GetProgrammaticTokenKey(ProgrammaticTokenDeclaration token) =>
            token.Key;

        private static string GetTokenDeclarationBaseKey(TokenDeclarationBase token) =>
            token.Key;

        /// <summary>
        /// Like SelectLexicalState, this ignores its first argument and returns the token
        /// declaration it is given.
        /// </summary>
        private static TokenDeclarationBase SelectTokenDeclaration(ProgrammaticTokenDeclaration programmaticToken, TokenDeclarationBase token) =>
            token;

        private static string GetClassificationTypeKey(TokenDeclarationBase token) =>
            token.ClassificationTypeKey;

        /// <summary>
        /// Returns false for both null and empty strings.
        /// </summary>
        private static bool IsNonEmpty(string value) =>
            !String.IsNullOrEmpty(value);

        private static string Identity(string value) =>
            value;

        /// <summary>
        /// Unlike GetLexicalStateId, which returns the id as it is, this unwraps Id through Value,
        /// so the token must already have an id.
        /// </summary>
        private static int GetTokenId(TokenDeclarationBase token) =>
            token.Id.Value;

        private static int? GetLexicalStateId(LexicalStateBase state) =>
            state.Id;

        /// <summary>
        /// Builds an indexer on a variable named lexicalState, so "Default" becomes the expression
        /// lexicalState["Default"].
        /// </summary>
        private static CodeExpression CreateStringExpression(string value) =>
            CodeExpressionFactory.IndexedVariable("lexicalState", CodeExpressionFactory.Literal(value));

        /// <summary>
        /// A mutable pair of strings; both properties are plain field wrappers with no validation,
        /// so either may hold null.
        /// </summary>
        private class MemberHolder
        {
            private string value;

            private string name;

            public string Value
            {
                get { return this.value; }
                set { this.value = value; }
            }

            public string Name
            {
                get { return this.name; }
                set { this.name = value; }
            }
        }

        /// <summary>
        /// The key to match is set through the public field before Matches is used as a predicate.
        /// </summary>
        private sealed class ClassificationKeyFilter
        {
            public string classificationTypeKey;

            /// <summary>
            /// Uses string equality, which is ordinal and case-sensitive, so a null key matches
            /// only tokens whose ClassificationTypeKey is also null.
            /// </summary>
            public bool Matches(TokenDeclarationBase token) =>
                token.ClassificationTypeKey == classificationTypeKey;
        }

        private sealed partial class TokenCollectionState
        {
            /// <summary>
            /// The token list and builder are public fields, set by the caller before any other
            /// part of this partial class reads them.
            /// </summary>
            public IList<TokenDeclarationBase> Tokens;

            public TypeReferenceBuilder Generator;
        }
    }
}
