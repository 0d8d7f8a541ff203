/*
 * Checks a LanguageProject for configuration errors and records each problem as a ValidationError
 * in the project's ValidationErrors list instead of throwing. Validate clears that list, then runs
 * the general, lexer, classification-type and AST-node sections in that order, so errors appear
 * grouped in that sequence. Each section is built from shared helpers that test one value, add one
 * error on failure and return whether the value passed. The lexer section picks one of three lexer
 * kinds, and the dynamic lexer path goes down through states, scopes, pattern groups and regex
 * patterns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.LanguageSerialization;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Utility;
using DataflowLexer = QuaneniaSoftware.Text.LanguageSerialization.DataflowLexer;
using DynamicLexer = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexer;
using DynamicLexicalMacro = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalMacro;
using DynamicLexicalPatternGroup = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalPatternGroup;
using DynamicLexicalScope = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalScope;
using DynamicLexicalState = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalState;

/// <summary>Validates the language project.
/// </summary>
internal static class LanguageProjectValidator
{
	/// <summary>Validates the language project.
	/// </summary>
	public static void Validate(LanguageProject project)
	{
		// Without a project or an error list there is nowhere to record results, so the call
		// quietly does nothing.
		if (project == null || project.ValidationErrors == null)
			return;

		// Reset errors
		project.ValidationErrors.Clear();

		// Validate sections
		ValidateGeneral(project);
		// The lexer runs before classification types, so an unknown classification type key can be
		// reported before a malformed classification type key itself.
		ValidateLexer(project);
		ValidateClassificationTypes(project);
		ValidateLanguageMetadata(project);
	}

	/// <summary>
	/// A blank value is reported once by ValidateRequiredString and the method then returns true
	/// without checking the disk, so each blank path gives just one error.
	/// </summary>
	private static bool ValidateDirectoryPath(LanguageProject project, string code, object context, string description, string value)
	{
		if (!ValidateRequiredString(project, code, context, description, value))
			return true;
		// This checks the file system at validation time, so the result depends on the machine and
		// current directory where validation runs.
		if (Directory.Exists(value))
			return true;

		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 16), description, value) });
		return false;
	}

	/// <summary>
	/// A key must be non-blank and match a fixed regular expression; blank keys give the
	/// required-string error only, and the method returns true in that case.
	/// </summary>
	private static bool ValidateKey(LanguageProject project, string code, object context, string description, string value)
	{
		if (!ValidateRequiredString(project, code, context, description, value))
			return true;
		// IgnorePatternWhitespace means unescaped whitespace inside the pattern text is ignored
		// when matching.
		if (System.Text.RegularExpressions.Regex.IsMatch(value, Module.Decrypt("", 19), System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace))
			return true;

		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 19), description, value) });
		return false;
	}

	/// <summary>
	/// Follows the same steps as ValidateKey but with its own regular expression for namespace
	/// names.
	/// </summary>
	private static bool ValidateNamespaceName(LanguageProject project, string code, object context, string description, string value)
	{
		if (!ValidateRequiredString(project, code, context, description, value))
			return true;
		if (System.Text.RegularExpressions.Regex.IsMatch(value, Module.Decrypt("", 12), System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace))
			return true;

		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 12), description, value) });
		return false;
	}

	/// <summary>
	/// A null value counts as valid and so does zero; for example Id = -1 adds one error and
	/// returns false.
	/// </summary>
	private static bool ValidateNonNegative(LanguageProject project, string code, object context, string description, int? value)
	{
		if (!value.HasValue || value.Value >= 0)
			return true;

		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 18), description) });
		return false;
	}

	/// <summary>
	/// The comparison is exact and case-sensitive, and a null value fails unless null is one of the
	/// allowed values.
	/// </summary>
	private static bool ValidateStringOneOf(LanguageProject project, string code, object context, string description, string value, params string[] allowedValues)
	{
		if (Array.IndexOf<string>(allowedValues, value) == -1)
		{
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 9), description, value) });
			return false;
		}
		return true;
	}

	/// <summary>
	/// Whitespace-only input such as "   " fails because of the Trim check, not only null or empty
	/// strings.
	/// </summary>
	private static bool ValidateRequiredString(LanguageProject project, string code, object context, string description, string value)
	{
		if (!string.IsNullOrEmpty(value) && value.Trim().Length != 0)
			return true;

		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 5), description) });
		return false;
	}

	/// <summary>
	/// Reports each duplicated key once; for keys A, B, A, A the third item adds one error for A
	/// and the fourth is skipped because A is already in reportedKeys.
	/// </summary>
	private static bool ValidateUniqueKeyedObjectCollection(LanguageProject project, string code, object context, string description, IList items)
	{
		var keys = new List<string>();
		var reportedKeys = new List<string>();
		bool isValid = true;

		// Each item is cast to IKeyedObject, so every element of the list has to implement it.
		foreach (IKeyedObject item in items)
		{
			// Items with a null or empty key are left out, because blank keys are reported by the
			// per-item key checks.
			if (string.IsNullOrEmpty(item.Key))
				continue;

			if (!keys.Contains(item.Key))
			{
				keys.Add(item.Key);
				continue;
			}

			if (reportedKeys.Contains(item.Key))
				continue;

			// With a caller context the error context becomes a pair of that context and the
			// duplicate item, otherwise just the item.
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = (context != null ? new object[] { context, item } : (object)item), Description = string.Format(Module.Decrypt("", 10), description, item.Key) });
			reportedKeys.Add(item.Key);
			isValid = false;
		}

		return isValid;
	}

	/// <summary>
	/// Returns true on the first item whose key equals the given key by ordinal, case-sensitive
	/// string equality; null items are skipped and an empty sequence gives false.
	/// </summary>
	private static bool ValidateKeyedObjectCollectionContains<T>(IEnumerable<T> items, string key) where T : IKeyedObject
	{
		foreach (T item in items)
		{
			if (item != null && item.Key == key)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Checks the project-level settings; each helper records its own error, so the return values
	/// are not needed here.
	/// </summary>
	private static void ValidateGeneral(LanguageProject project)
	{
		// General
		ValidateKey(project, ValidationErrorCode.GeneralPropertiesLanguageKeyInvalid, null, "Language definition language key", project.LanguageKey);
		// The output language key has to be one of the allowed values passed after it.
		ValidateStringOneOf(project, ValidationErrorCode.CodeGenerationOutputLanguageKeyInvalid, null, "Output language key", project.OutputLanguageKey, Module.Decrypt("", 14), Module.Decrypt("", 14));
		ValidateNamespaceName(project, ValidationErrorCode.CodeGenerationOutputNamespaceNameInvalid, null, "Default output namespace name", project.OutputNamespaceName);
		ValidateDirectoryPath(project, ValidationErrorCode.CodeGenerationOutputFolderPathInvalid, null, "Default output directory path", project.OutputPath);
	}

	/// <summary>
	/// Every classification type key is checked for format first, then the whole list is checked
	/// for duplicates.
	/// </summary>
	private static void ValidateClassificationTypes(LanguageProject project)
	{
		// Classification types
		foreach (ClassificationType classificationType in project.ClassificationTypes)
			ValidateKey(project, ValidationErrorCode.ClassificationTypesClassificationTypeKeyInvalid, classificationType, "Classification type key", classificationType.Key);
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.ClassificationTypesClassificationTypeKeyDuplicated, null, "Classification types", project.ClassificationTypes);
	}

	/// <summary>
	/// For each AST node, its key and property keys are checked, then duplicates among its
	/// properties, and finally duplicates across all nodes.
	/// </summary>
	private static void ValidateLanguageMetadata(LanguageProject project)
	{
		// Language Metadata
		foreach (AstNode astNode in project.AstNodes)
		{
			// Property key errors use the owning AST node as their context, not the property.
			ValidateKey(project, ValidationErrorCode.AstNodesAstNodeKeyInvalid, astNode, "AST node key", astNode.Key);
			foreach (AstNodeProperty astNodeProperty in astNode.Properties)
				ValidateKey(project, ValidationErrorCode.AstNodesAstNodePropertyKeyInvalid, astNode, "AST node property key", astNodeProperty.Key);
			// Passing the node as context makes each duplicate-property error carry both the node
			// and the duplicate property.
			ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.AstNodesAstNodePropertyKeyDuplicated, astNode, "AST node properties", astNode.Properties);
		}
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.AstNodesAstNodeKeyDuplicated, null, "AST nodes", project.AstNodes);
	}

	/// <summary>
	/// Tries the lexer kinds in a fixed order and validates only the first match; a null or
	/// unrecognized lexer gives one warning rather than an error.
	/// </summary>
	private static void ValidateLexer(LanguageProject project)
	{
		// Lexer
		var dynamicLexer = project.Lexer as DynamicLexer;
		if (dynamicLexer != null)
		{
			ValidateDynamicLexer(project, dynamicLexer);
			return;
		}
		var programmaticLexer = project.Lexer as ProgrammaticLexer;
		if (programmaticLexer != null)
		{
			ValidateProgrammaticLexer(project, programmaticLexer);
			return;
		}
		var dataflowLexer = project.Lexer as DataflowLexer;
		if (dataflowLexer != null)
		{
			ValidateDataflowLexer(project, dataflowLexer);
			return;
		}
		project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Warning, Code = ValidationErrorCode.LexerNone, Description = "An unknown lexer type is specified." });
	}

	/// <summary>
	/// A state or token whose key is invalid skips its Id and classification checks but still takes
	/// part in the duplicate check after the loop.
	/// </summary>
	private static void ValidateProgrammaticLexer(LanguageProject project, ProgrammaticLexer lexer)
	{
		// Lexical States
		foreach (ProgrammaticLexicalState lexicalState in lexer.LexicalStates)
		{
			if (!ValidateKey(project, ValidationErrorCode.ProgrammaticLexerStateKeyInvalid, lexicalState, "Lexical state key", lexicalState.Key))
				continue;
			// Only an Id that is set is checked, so an unset Id never gives an error.
			if (lexicalState.Id.HasValue)
				ValidateNonNegative(project, ValidationErrorCode.ProgrammaticLexerStateIdInvalid, lexicalState, string.Format("'{0}' lexical state Id", lexicalState.Key), lexicalState.Id);
		}
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.ProgrammaticLexerStateKeyDuplicated, null, "Lexical states", lexer.LexicalStates);

		// Token declarations
		foreach (ProgrammaticTokenDeclaration tokenDeclaration in lexer.TokenDeclarations)
		{
			// Validate key
			if (!ValidateKey(project, ValidationErrorCode.ProgrammaticTokenDeclarationKeyInvalid, tokenDeclaration, "Token key", tokenDeclaration.Key))
				continue;

			// Validate id
			if (tokenDeclaration.Id.HasValue)
				ValidateNonNegative(project, ValidationErrorCode.ProgrammaticTokenDeclarationIdInvalid, tokenDeclaration, string.Format("'{0}' token Id", tokenDeclaration.Key), tokenDeclaration.Id);

			// Validate ClassificationTypeKey
			if (!string.IsNullOrEmpty(tokenDeclaration.ClassificationTypeKey) && !ValidateKeyedObjectCollectionContains<ClassificationType>(project.ClassificationTypes, tokenDeclaration.ClassificationTypeKey))
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.ProgrammaticTokenDeclarationClassificationTypeNotFound, Context = tokenDeclaration, Description = string.Format("Classification type key ({1}) for '{0}' is unknown.", tokenDeclaration.Key, tokenDeclaration.ClassificationTypeKey) });
		}
		// Duplicate token keys are found across all declarations, including those whose key failed
		// the format check.
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.ProgrammaticTokenDeclarationKeyDuplicated, null, "Token declarations", lexer.TokenDeclarations);
	}

	/// <summary>
	/// A dataflow lexer needs an image file with either a manifest resource stream name or a file
	/// path; both blank, or no image file, gives one error.
	/// </summary>
	private static void ValidateDataflowLexer(LanguageProject project, DataflowLexer lexer)
	{
		// Lexer
		if (lexer.ImageFile == null || (string.IsNullOrEmpty(lexer.ImageFile.ManifestResourceStreamName) && string.IsNullOrEmpty(lexer.ImageFile.FilePath)))
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DataflowLexerImageFileInvalid, Context = lexer, Description = "Image file" });
		// The parser name must meet the same format rules as any other key.
		ValidateKey(project, ValidationErrorCode.DataflowLexerParserNameInvalid, lexer, "Representative assembly in extensible registry", lexer.ParserName);
	}

	/// <summary>
	/// Validates a dynamic lexer in stages: it collects macro names, checks macros, then checks
	/// each state with its scopes, child references, pattern groups and transition, and last checks
	/// duplicate state keys.
	/// </summary>
	private static void ValidateDynamicLexer(LanguageProject project, DynamicLexer lexer)
	{
		// An empty state list is reported, but validation goes on so macro problems are still
		// found.
		if (lexer.LexicalStates.Count == 0)
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerNoStates, Context = lexer, Description = Module.Decrypt("", 0) });

		// Get known macro names
		var macroNames = new HashSet<string>();
		// All macro names are gathered before any pattern is checked, so a pattern may use a macro
		// declared after it, or itself, without a missing-macro error.
		foreach (DynamicLexicalMacro macro in lexer.LexicalMacros)
		{
			if (!string.IsNullOrEmpty(macro.Key) && !macroNames.Contains(macro.Key))
				macroNames.Add(macro.Key);
		}

		#region Lexical Macros
		foreach (DynamicLexicalMacro lexicalMacro in lexer.LexicalMacros)
		{
			// Validate key
			if (!ValidateKey(project, ValidationErrorCode.DynamicLexerMacroKeyInvalid, lexicalMacro, "Lexical macro key", lexicalMacro.Key))
				continue;

			// Validate Pattern
			string description = string.Format("'{0}'", lexicalMacro.Key);
			// A blank pattern is reported here; only a null or empty one then skips the regex
			// check, while a whitespace-only pattern still goes to RegexHelper.
			ValidateRequiredString(project, ValidationErrorCode.DynamicLexerMacroPatternInvalid, lexicalMacro, description, lexicalMacro.Pattern);
			if (string.IsNullOrEmpty(lexicalMacro.Pattern))
				continue;
			try
			{
				// RegexHelper.Validate signals a bad pattern by throwing
				// InvalidRegexPatternException, which becomes an error holding the exception
				// message; other exception types are not caught.
				RegexHelper.Validate(lexicalMacro.Pattern, false, macroNames);
			}
			catch (InvalidRegexPatternException ex)
			{
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerMacroPatternInvalid, Context = lexicalMacro, Description = string.Format("'{0}' has the following error with the regular expression: {1}", description, ex.Message) });
			}
		}
		// Validate unique keys
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.DynamicLexerMacroKeyDuplicated, null, "Lexical macros", lexer.LexicalMacros);
		#endregion

		// Lexical States
		foreach (DynamicLexicalState lexicalState in lexer.LexicalStates)
		{
			// Validate key
			if (!ValidateKey(project, ValidationErrorCode.DynamicLexerStateKeyInvalid, lexicalState, "Lexical state key", lexicalState.Key))
				continue;

			// Validate Id
			if (lexicalState.Id.HasValue)
				ValidateNonNegative(project, ValidationErrorCode.DynamicLexerStateIdInvalid, lexicalState, string.Format("'{0}' lexical state Id", lexicalState.Key), lexicalState.Id);

			// Validate DefaultTokenId
			if (lexicalState.DefaultTokenId.HasValue)
				ValidateNonNegative(project, ValidationErrorCode.DynamicLexerStateDefaultTokenIdInvalid, lexicalState, string.Format("'{0}' default token Id", lexicalState.Key), lexicalState.DefaultTokenId);

			// Validate DefaultTokenKey
			if (!string.IsNullOrEmpty(lexicalState.DefaultTokenKey))
				ValidateKey(project, ValidationErrorCode.DynamicLexerStateDefaultTokenKeyInvalid, lexicalState, string.Format("'{0}' default token key", lexicalState.Key), lexicalState.DefaultTokenKey);

			// Validate DefaultClassificationTypeKey
			if (!string.IsNullOrEmpty(lexicalState.DefaultClassificationTypeKey) && !ValidateKeyedObjectCollectionContains<ClassificationType>(project.ClassificationTypes, lexicalState.DefaultClassificationTypeKey))
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerStateDefaultClassificationTypeNotFound, Context = lexicalState, Description = string.Format("'{0}' has an unknown default classification type '{1}'", lexicalState.Key, lexicalState.DefaultClassificationTypeKey) });

			// Validate LexicalScopes
			foreach (DynamicLexicalScope lexicalScope in lexicalState.LexicalScopes)
			{
				// Validate StartLexicalPatternGroup
				if (lexicalScope.StartLexicalPatternGroup != null)
					ValidateDynamicLexicalPatternGroup(project, macroNames, new object[] { lexicalState, lexicalScope }, string.Format("'{0}' start lexical pattern group", lexicalState.Key), lexicalScope.StartLexicalPatternGroup);

				// Validate EndLexicalPatternGroup
				if (lexicalScope.EndLexicalPatternGroup != null)
					ValidateDynamicLexicalPatternGroup(project, macroNames, new object[] { lexicalState, lexicalScope }, string.Format("'{0}' end lexical pattern group", lexicalState.Key), lexicalScope.EndLexicalPatternGroup);

				// Validate Transition
				if (lexicalScope.Transition != null)
					ValidateStateTransition(project, new object[] { lexicalState, lexicalScope }, string.Format("'{0}' lexical scope", lexicalState.Key), lexicalScope.Transition);
			}

			// Validate child lexical states
			foreach (DynamicLexicalStateRef childLexicalStateRef in lexicalState.ChildLexicalStates)
			{
				// A child reference with an invalid key is not looked up among the states.
				if (!ValidateKey(project, ValidationErrorCode.DynamicLexerChildStateKeyInvalid, new object[] { lexicalState, childLexicalStateRef }, string.Format("'{0}' child lexical state reference", lexicalState.Key), childLexicalStateRef.Key))
					continue;
				// The lookup covers all states of this lexer by exact key, including states whose
				// own key failed validation.
				if (!ValidateKeyedObjectCollectionContains<DynamicLexicalState>(lexer.LexicalStates, childLexicalStateRef.Key))
					project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerChildStateNotFound, Context = new object[] { lexicalState, childLexicalStateRef }, Description = string.Format("'{0}' references unknown child lexical state '{1}'", lexicalState.Key, childLexicalStateRef.Key) });
			}
			// Duplicate child references within one state are reported with that state as context.
			ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.DynamicLexerChildStateKeyDuplicated, lexicalState, string.Format(Module.Decrypt("", 0), lexicalState.Key), lexicalState.ChildLexicalStates);

			// Validate LexicalPatternGroups
			foreach (DynamicLexicalPatternGroup lexicalPatternGroup in lexicalState.LexicalPatternGroups)
				ValidateDynamicLexicalPatternGroup(project, macroNames, new object[] { lexicalState, lexicalPatternGroup }, string.Format("'{0}' lexical pattern group", lexicalState.Key), lexicalPatternGroup);
			// Pattern groups with a blank key are ignored by the duplicate check, so several
			// unnamed groups in one state are allowed.
			ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.DynamicLexerPatternGroupKeyDuplicated, lexicalState, string.Format("'{0}' lexical pattern groups", lexicalState.Key), lexicalState.LexicalPatternGroups);

			// Validate Transition
			if (lexicalState.Transition != null)
				ValidateStateTransition(project, lexicalState, string.Format(Module.Decrypt("", 0), lexicalState.Key), lexicalState.Transition);
		}
		// State keys are checked for duplicates only after every state has been validated on its
		// own.
		ValidateUniqueKeyedObjectCollection(project, ValidationErrorCode.DynamicLexerStateKeyDuplicated, null, "Lexical states", lexer.LexicalStates);
	}

	/// <summary>
	/// Checks a transition on a state or on a scope; the error code and the extra rules depend on
	/// which one the context stands for.
	/// </summary>
	private static void ValidateStateTransition(LanguageProject project, object context, string descriptionPrefix, LexicalStateTransition transition)
	{
		// The state-level call passes the state object itself while scope-level calls pass an
		// object array, which is never a LexicalStateBase, so scope transitions always get the
		// scope code.
		string code = (context is LexicalStateBase) ? ValidationErrorCode.DynamicLexerStateTransitionInvalid : ValidationErrorCode.DynamicLexerScopeTransitionInvalid;

		// Whenever OutputLanguageDefinition is false, any transition adds an error, and the checks
		// below still run.
		if (!project.OutputLanguageDefinition)
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 0), descriptionPrefix) });

		// For a state transition a set ChildLexicalScope adds only a warning, and no further
		// checks apply.
		if (code == ValidationErrorCode.DynamicLexerStateTransitionInvalid)
		{
			// A transition on a lexical state ignores a child lexical scope
			if (transition.ChildLexicalScope != null)
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Warning, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 0), descriptionPrefix) });
			return;
		}

		// A scope transition without a child scope is an error, and nothing more can be checked
		// without it.
		if (transition.ChildLexicalScope == null)
		{
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format(Module.Decrypt("", 0), descriptionPrefix) });
			return;
		}

		// No pattern groups specified
		if (transition.ChildLexicalScope.EndLexicalPatternGroup == null || transition.ChildLexicalScope.EndLexicalPatternGroup.Patterns.Count == 0)
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = code, Context = context, Description = string.Format("'{0}' lexical scope uses transition to child lexical state but '{0}' has no patterns specified.", descriptionPrefix) });
	}

	/// <summary>
	/// Validates one pattern group; contexts identifies the owning state and scope or group, and
	/// descriptionPrefix is extended locally to name the group in messages.
	/// </summary>
	private static void ValidateDynamicLexicalPatternGroup(LanguageProject project, HashSet<string> macroNames, object[] contexts, string descriptionPrefix, DynamicLexicalPatternGroup patternGroup)
	{
		// Build description
		descriptionPrefix += Module.Decrypt("", 4);
		// The token key is added to the prefix only when set, so messages name the token where
		// possible.
		if (!string.IsNullOrEmpty(patternGroup.TokenKey))
			descriptionPrefix += string.Format(Module.Decrypt("", 4), patternGroup.TokenKey);

		// Validate group key
		if (!string.IsNullOrEmpty(patternGroup.Key))
			ValidateKey(project, ValidationErrorCode.DynamicLexerPatternGroupKeyInvalid, contexts, descriptionPrefix + "Key", patternGroup.Key);

		// Validate ClassificationTypeKey
		if (!string.IsNullOrEmpty(patternGroup.ClassificationTypeKey) && !ValidateKeyedObjectCollectionContains<ClassificationType>(project.ClassificationTypes, patternGroup.ClassificationTypeKey))
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerPatternGroupClassificationTypeNotFound, Context = contexts, Description = string.Format(Module.Decrypt("", 4), descriptionPrefix, patternGroup.ClassificationTypeKey) });

		// Validate token
		if (patternGroup.TokenId.HasValue)
			ValidateNonNegative(project, ValidationErrorCode.DynamicLexerPatternGroupTokenIdInvalid, contexts, descriptionPrefix + "Token id", patternGroup.TokenId);
		// Token Id and token key are checked separately, so a group can report errors for both.
		if (!string.IsNullOrEmpty(patternGroup.TokenKey))
			ValidateKey(project, ValidationErrorCode.DynamicLexerPatternGroupTokenKeyInvalid, contexts, descriptionPrefix + "Token key", patternGroup.TokenKey);

		// Validate CaseSensitivity
		if (patternGroup.PatternType == DynamicLexicalPatternType.Regex)
		{
			// AutoCorrect case sensitivity is rejected only for regex groups; other pattern types
			// accept it.
			var caseSensitivity = patternGroup.CaseSensitivity;
			if (caseSensitivity.HasValue && caseSensitivity.Value == CaseSensitivity.AutoCorrect)
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerPatternGroupRegexAutoCorrect, Context = contexts, Description = string.Format("'{0}' has invalid case sensitivity", descriptionPrefix) });
		}

		// Validate content
		if (patternGroup.Patterns.Count == 0)
		{
			// A group without patterns gives this error and returns, so no per-pattern checks run.
			project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerPatternGroupNoPatterns, Context = contexts, Description = string.Format("'{0}' has not patterns specified.", descriptionPrefix) });
			return;
		}

		// Validate patterns
		foreach (var pattern in patternGroup.Patterns)
		{
			// A null or whitespace-only entry is reported and skipped, for every pattern type.
			if (pattern == null || string.IsNullOrEmpty(pattern.Trim()))
			{
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerPatternGroupEmptyPattern, Context = contexts, Description = string.Format("'{0}' has empty pattern specified.", descriptionPrefix) });
				continue;
			}
			// Only regex groups parse their patterns; other pattern types are not checked beyond
			// being non-blank.
			if (patternGroup.PatternType != DynamicLexicalPatternType.Regex)
				continue;
			try
			{
				// Regex patterns are checked against the same macro-name set as the macros, so
				// references to undeclared macros can fail here.
				RegexHelper.Validate(pattern, false, macroNames);
			}
			catch (InvalidRegexPatternException ex)
			{
				// Each bad pattern adds its own error, so one group can report several regex
				// errors.
				project.ValidationErrors.Add(new ValidationError() { Level = ParseErrorLevel.Error, Code = ValidationErrorCode.DynamicLexerPatternGroupPatternInvalid, Context = contexts, Description = string.Format("'{0}' has the following error with the regular expression: {1}", descriptionPrefix, ex.Message) });
			}
		}
	}
}
