/*
 * Generates CodeDOM for a partial lexer class from a language project whose lexer is a
 * DynamicLexer: the class derives from the runtime DynamicLexer, and its constructor holds emitted
 * statements that rebuild the project's macros, lexical states, scopes and pattern groups. A
 * TokenCollectionState carries the token declarations and the TypeReferenceBuilder through the
 * work. The LexicalStateScope and DefaultTokenScope helpers and its BuildStatements method all
 * share it. States are walked twice: first to create or identify each one and learn which locals
 * are needed, then to configure each state through a reused local. The builder ends up on the
 * returned declaration's UserData.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using QuaneniaSoftware.Text.Utility;
	using System.CodeDom;
	using QuaneniaSoftware.Text;

	public static partial class LanguageGenerator {
		/// <summary>
		/// Creates an <see cref="CodeTypeDeclaration"/> for a <see cref="DynamicLexer"/> based on a language project.
		/// </summary>
		/// <param name="project">A <see cref="LanguageProject"/> containing a valid <see cref="DynamicLexer"/>.</param>
		/// <returns>A <see cref="CodeTypeDeclaration"/> for a <see cref="DynamicLexer"/>.</returns>
		public static CodeTypeDeclaration CreateDynamicLexerClassDeclaration(LanguageProject project) {
			// Created before validation so its Tokens and Generator can be filled in below; every
			// type reference built afterwards goes through state.Generator.
			TokenCollectionState state = new TokenCollectionState();
			if (project == null) 
				throw new ArgumentNullException("project");
			// A project whose Lexer is null or of any other type yields null here and is rejected
			// with an ArgumentException.
			DynamicLexer dynamicLexer = project.Lexer as DynamicLexer;
			if (dynamicLexer == null)
				throw new ArgumentException(Resources.InvalidLexerType, "project");

			// Create the lexical states
			IList<LexicalStateBase> lexicalStates = project.Lexer.LexicalStates;
			// May be null; the default-token fallback further down checks for that before
			// searching it.
			state.Tokens = project.Lexer.TokenDeclarations;
			// The project's OutputFullyQualifiedTypeNames flag is passed to the builder, and this
			// one builder instance is reused for every reference and stored on the result.
			state.Generator = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);

			// Create the class
			string classTypeName = project.LanguageKey + Resources.Lexer;
			CommentedTypeDeclaration typeDeclaration = new CommentedTypeDeclaration(classTypeName);
			// The unqualified name DynamicLexer in this file is the project model type, so the
			// runtime base class is named in full.
			typeDeclaration.AddBaseType(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer)));

			// Add documentation comment
			if (!String.IsNullOrEmpty(project.LanguageDescription))
				typeDeclaration.AddFormattedComment(Resources.LexerClassSummary, new object[] { project.LanguageDescription });
			else
				typeDeclaration.AddFormattedComment(Resources.LexerClassSummary, new object[] { project.LanguageKey });
			typeDeclaration.AddProjectHeaderComment(project);
			// Partial lets the generated class be extended in another source file.
			typeDeclaration.IsPartial = true;

			// Create a constructor
			string stateResourceTypeName = "." + project.LanguageKey + ".";
			// The parameter type is a named reference built from the language key wrapped in dots,
			// and the same string is repeated in the parameter's doc comment.
			CodeConstructor constructor = new CodeConstructor();
			constructor.Attributes = MemberAttributes.Public;
			constructor.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(state.Generator.CreateNamedTypeReference(stateResourceTypeName, new string[0]), Resources.StateResource));
			constructor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
				CommentFormatter.FormatCommentLine(Resources.DynamicLexerConstructorSummary, new object[] { classTypeName }),
				CommentFormatter.FormatTemplatePair(Resources.StateResource, Resources.StateResourceParamDescription + stateResourceTypeName + Resources.StateResourceParamDescriptionEnd)
			}));
			typeDeclaration.Members.Add(constructor);
			// Emitted first, ahead of every set-up statement the sections below append.
			constructor.Statements.Add(CodeStatementFactory.ArgumentNullCheck(state.Generator, Resources.StateResource));

			// Create the macros
			if (dynamicLexer.LexicalMacros.Count > 0) {
				constructor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				constructor.Statements.Add(CodeStatementFactory.CommentStatement(Resources.DefineLexicalMacros));
				// Each macro becomes one this.LexicalMacros.Add(new DynamicLexicalMacro(key,
				// pattern)) statement, in declaration order, with key and pattern written as
				// literals.
				foreach (DynamicLexicalMacro lexicalMacro in dynamicLexer.LexicalMacros)
					constructor.Statements.Add(CodeStatementFactory.MethodCallStatement(
						CodeExpressionFactory.PropertyReference(CodeExpressionFactory.ThisReference(), Resources.LexicalMacros),
						Resources.Add,
						new CodeExpression[] {
							new CodeObjectCreateExpression(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro)),
								CodeExpressionFactory.Literal(lexicalMacro.Key),
								CodeExpressionFactory.Literal(lexicalMacro.Pattern)
							)
						}
					));
			}

			if (dynamicLexer.LexicalStates.Count > 0) {
				bool hasScopes = false, hasPatternGroups = false;

				constructor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				constructor.Statements.Add(CodeStatementFactory.CommentStatement(Resources.InstantiateLexicalStates));
				// The childStates local is this.ChildLexicalStates cast to the keyed collection
				// interface, and the first pass adds new states through it.
				constructor.Statements.Add(CodeStatementFactory.VariableDeclaration(state.Generator.CreateTypeReference(typeof(IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState>)), Resources.childStates,
					CodeExpressionFactory.Cast(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.ThisReference(), Resources.ChildLexicalStates), state.Generator.CreateTypeReference(typeof(IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState>))))
				);

				// One scope object is reused; resetting State each iteration makes MatchesStateKey
				// compare against the current state.
				LexicalStateScope stateScope = new LexicalStateScope();
				stateScope.Owner = state;
				foreach (DynamicLexicalState lexicalState in dynamicLexer.LexicalStates) {
					stateScope.State = lexicalState;
					// FirstOrDefault over int? gives null when no state in the base-typed list
					// matches, so a missing id and an unmatched state are handled alike.
					int? lexicalStateId = lexicalStates.Where(stateScope.MatchesStateKey).Select(GetLexicalStateId).FirstOrDefault();
					// The default state is not created; only the Id of the existing
					// DefaultLexicalState is assigned, and only when an id was found.
					if (lexicalState.Key == Resources.DefaultLexicalStateKey) {
						if (lexicalStateId.HasValue)
							constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.ThisReference(), Resources.DefaultLexicalState), Resources.Id), CodeExpressionFactory.Literal(lexicalStateId.Value)));
					} else {
						// With an id, a state keyed "Comment" with id 3 becomes new
						// DynamicLexicalState(3, "Comment"); without one, new
						// DynamicLexicalState("Comment").
						CodeExpression[] arguments = lexicalStateId.HasValue ? new CodeExpression[] { CodeExpressionFactory.Literal(lexicalStateId), CodeExpressionFactory.Literal(lexicalState.Key) } : new CodeExpression[] { CodeExpressionFactory.Literal(lexicalState.Key) };
						constructor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.VariableReference(Resources.childStates), Resources.Add, new CodeExpression[] { new CodeObjectCreateExpression(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState)), arguments) }));
					}

					// A state with one scope and no groups sets both flags, because scope start
					// and end groups also go through the pattern-group local; a state with two
					// groups and no scopes sets only hasPatternGroups.
					hasScopes |= lexicalState.LexicalScopes.Count > 0;
					hasPatternGroups |= lexicalState.LexicalScopes.Count + lexicalState.LexicalPatternGroups.Count > 0;
				}

				constructor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
				// Locals start as null, and the scope and pattern-group locals are declared only
				// when some state will assign them.
				constructor.Statements.Add(CodeStatementFactory.VariableDeclaration(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState)), Resources.dynamicLexicalState, CodeExpressionFactory.NullLiteral()));
				if (hasScopes)
					constructor.Statements.Add(CodeStatementFactory.VariableDeclaration(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope)), Resources.dynamicLexicalScope, CodeExpressionFactory.NullLiteral()));
				if (hasPatternGroups)
					constructor.Statements.Add(CodeStatementFactory.VariableDeclaration(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup)), Resources.dynamicLexicalPatternGroup, CodeExpressionFactory.NullLiteral()));

				// Maps a state key to the expression used to refer to that state, both for the
				// assignment below and for child state references.
				Func<string, CodeExpression> getLexicalStateCodeExpression = CreateStringExpression;
				// Reused like stateScope; its State is reset at the top of each iteration so
				// MatchesDefaultTokenKey checks the current state.
				DefaultTokenScope tokenScope = new DefaultTokenScope();
				tokenScope.Owner = state;

				// Create lexical pattern group delegate
				Func<DynamicLexicalPatternGroup, CodeStatementCollection> createDynamicLexicalPatternGroupInitialization = state.BuildStatements;

				foreach (DynamicLexicalState lexicalState in dynamicLexer.LexicalStates) {
					tokenScope.State = lexicalState;
					constructor.Statements.Add(CodeStatementFactory.EmptySnippetStatement());
					constructor.Statements.Add(CodeStatementFactory.CommentStatement(string.Format(Resources.InitializeLexicalStateFormat, lexicalState.Key)));
					// The shared dynamicLexicalState local is reassigned per state, and every
					// assignment and Add that follows targets it.
					constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), getLexicalStateCodeExpression(lexicalState.Key)));

					// ... with classification type
					if (!String.IsNullOrEmpty(lexicalState.DefaultClassificationTypeKey)) {
						// The classification type is emitted as a property named by the key on a
						// variable named by Resources.ClassificationTypes.
						constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.DefaultClassificationType), CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.ClassificationTypes), lexicalState.DefaultClassificationTypeKey)));
					}

					// ... with token ID
					int? tokenId = lexicalState.DefaultTokenId;
					// An explicit DefaultTokenId wins. Otherwise the first token declaration
					// matching the state's default token key supplies the id. Nothing is emitted
					// when Tokens is null, no token matches, or the matched token has no Id.
					if (tokenId.HasValue) {
						constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.DefaultTokenId), CodeExpressionFactory.Literal(lexicalState.DefaultTokenId.Value)));
					} else if (state.Tokens != null) {
						// Get the default token
						TokenDeclarationBase token = state.Tokens.Where(tokenScope.MatchesDefaultTokenKey).FirstOrDefault();
						if (token != null) {
							int? defaultTokenId = token.Id;
							if (defaultTokenId.HasValue)
								constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.DefaultTokenId), CodeExpressionFactory.Literal(defaultTokenId.Value)));
						}
					}

					// ... with token key
					if (!String.IsNullOrEmpty(lexicalState.DefaultTokenKey)) {
						// Emitted independently of the id branch above, so a state can get both a
						// DefaultTokenId and a DefaultTokenKey.
						constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.DefaultTokenKey), CodeExpressionFactory.Literal(lexicalState.DefaultTokenKey)));
					}

					// ... with case sensitivity
					if (lexicalState.DefaultCaseSensitivity != CaseSensitivity.Sensitive) {
						// Only non-Sensitive values reach here, written as a field reference on
						// the CaseSensitivity type named by the enum value's ToString.
						constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.DefaultCaseSensitivity), CodeExpressionFactory.TypeFieldReference(state.Generator.CreateTypeReference(typeof(CaseSensitivity)), lexicalState.DefaultCaseSensitivity.ToString())));
					}

					// ... with child lexical states
					foreach (DynamicLexicalStateRef childLexicalState in lexicalState.ChildLexicalStates)
						constructor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.ChildLexicalStates), Resources.Add, new CodeExpression[] { getLexicalStateCodeExpression(childLexicalState.Key) }));

					// Create lexical scopes
					if (lexicalState.LexicalScopes.Count > 0) {
						foreach (DynamicLexicalScope scope in lexicalState.LexicalScopes) {
							// Each scope gets a fresh object in the shared dynamicLexicalScope
							// local, overwriting the previous scope's reference.
							constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalScope), new CodeObjectCreateExpression(state.Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope)))));
							if (!scope.IsAncestorEndScopeCheckEnabled) {
								// The flag is written only when it is false, so an enabled check
								// produces no statement.
								constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalScope), Resources.IsAncestorEndScopeCheckEnabled), CodeExpressionFactory.Literal(scope.IsAncestorEndScopeCheckEnabled)));
							}
							// The scope is added to the state's LexicalScopes before its start and
							// end groups are built and assigned.
							constructor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.LexicalScopes), Resources.Add, new CodeExpression[] { CodeExpressionFactory.VariableReference(Resources.dynamicLexicalScope) }));

							if (scope.StartLexicalPatternGroup != null) {
								// An empty collection from BuildStatements emits nothing, and the
								// scope's StartLexicalPatternGroup is then left unassigned.
								CodeStatementCollection startTokensStatements = createDynamicLexicalPatternGroupInitialization(scope.StartLexicalPatternGroup);
								if (startTokensStatements.Count > 0) {
									constructor.Statements.AddRange(startTokensStatements);
									// The start group is taken from the shared
									// dynamicLexicalPatternGroup local straight after that group's
									// statements, before the end group reuses the same local.
									constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalScope), Resources.StartLexicalPatternGroup), CodeExpressionFactory.VariableReference(Resources.dynamicLexicalPatternGroup)));
								}
							}
							if (scope.EndLexicalPatternGroup != null) {
								// Handled like the start group, with the local reused again; an
								// empty result leaves EndLexicalPatternGroup unassigned.
								CodeStatementCollection endTokensStatements = createDynamicLexicalPatternGroupInitialization(scope.EndLexicalPatternGroup);
								if (endTokensStatements.Count > 0) {
									constructor.Statements.AddRange(endTokensStatements);
									constructor.Statements.Add(new CodeAssignStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalScope), Resources.EndLexicalPatternGroup), CodeExpressionFactory.VariableReference(Resources.dynamicLexicalPatternGroup)));
								}
							}
						}
					}

					// Create lexical pattern groups
					if (lexicalState.LexicalPatternGroups.Count > 0) {
						foreach (DynamicLexicalPatternGroup dynamicLexicalPatternGroup in lexicalState.LexicalPatternGroups) {
							// State-level groups follow the same pattern: their statements are
							// appended, then the local is added to the state's
							// LexicalPatternGroups, and an empty result drops the group.
							CodeStatementCollection statements = createDynamicLexicalPatternGroupInitialization(dynamicLexicalPatternGroup);
							if (statements.Count > 0) {
								constructor.Statements.AddRange(statements);
								constructor.Statements.Add(CodeStatementFactory.MethodCallStatement(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Resources.dynamicLexicalState), Resources.LexicalPatternGroups), Resources.Add, new CodeExpression[] { CodeExpressionFactory.VariableReference(Resources.dynamicLexicalPatternGroup) }));
							}
						}
					}
				}
			}

			// Keyed by the builder's type so code that later receives the declaration can retrieve
			// the same TypeReferenceBuilder.
			typeDeclaration.UserData[typeof(TypeReferenceBuilder)] = state.Generator;
			return typeDeclaration;
		}
	}
}
