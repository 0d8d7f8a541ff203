namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Contains constants for validation error codes.
	/// </summary>
	public static class ValidationErrorCode {

		/// <summary>
		/// The AST node key is invalid.
		/// </summary>
		public const string AstNodesAstNodeKeyInvalid = "AST001";

		/// <summary>
		/// The AST node key is duplicated.
		/// </summary>
		public const string AstNodesAstNodeKeyDuplicated = "AST002";

		/// <summary>
		/// The AST node property key is invalid.
		/// </summary>
		public const string AstNodesAstNodePropertyKeyInvalid = "AST003";

		/// <summary>
		/// The AST node property key is duplicated within the node.
		/// </summary>
		public const string AstNodesAstNodePropertyKeyDuplicated = "AST004";

		/// <summary>
		/// The classification type key is invalid.
		/// </summary>
		public const string ClassificationTypesClassificationTypeKeyInvalid = "CLT001";

		/// <summary>
		/// The classification type key is duplicated.
		/// </summary>
		public const string ClassificationTypesClassificationTypeKeyDuplicated = "CLT002";

		/// <summary>
		/// The code generation output language key is invalid.
		/// </summary>
		public const string CodeGenerationOutputLanguageKeyInvalid = "GEN001";

		/// <summary>
		/// The code generation output namespace name is invalid.
		/// </summary>
		public const string CodeGenerationOutputNamespaceNameInvalid = "GEN002";

		/// <summary>
		/// The code generation output folder path is invalid.
		/// </summary>
		public const string CodeGenerationOutputFolderPathInvalid = "GEN003";

		/// <summary>
		/// The language key is invalid
		/// </summary>
		public const string GeneralPropertiesLanguageKeyInvalid = "GNL001";

		/// <summary>
		/// No lexer is defined.
		/// </summary>
		public const string LexerNone = "LEX001";
		
		/// <summary>
		/// The dynamic lexer does not define any states.
		/// </summary>
		public const string DynamicLexerNoStates = "LEX010";
		
		/// <summary>
		/// A macro key in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerMacroKeyInvalid = "LEX020";
		
		/// <summary>
		/// A macro key in the dynamic lexer has been duplicated.
		/// </summary>
		public const string DynamicLexerMacroKeyDuplicated = "LEX021";
		
		/// <summary>
		/// A macro pattern in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerMacroPatternInvalid = "LEX022";

		/// <summary>
		/// A lexical state ID in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateIdInvalid = "LEX030";
		
		/// <summary>
		/// A lexical state key in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateKeyInvalid = "LEX031";
		
		/// <summary>
		/// A lexical state key in the dynamic lexer has been duplicated.
		/// </summary>
		public const string DynamicLexerStateKeyDuplicated = "LEX032";
		
		/// <summary>
		/// The default classification type key for a lexical state in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateDefaultClassificationTypeNotFound = "LEX033";
		
		/// <summary>
		/// The default token ID for a lexical state in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateDefaultTokenIdInvalid = "LEX034";
		
		/// <summary>
		/// The default token key for a lexical state in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateDefaultTokenKeyInvalid = "LEX035";
		
		/// <summary>
		/// The transition in a lexical state in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerStateTransitionInvalid = "LEX036";

		/// <summary>
		/// A child state key in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerChildStateKeyInvalid = "LEX040";
		
		/// <summary>
		/// A child state key in the dynamic lexer has been duplicated.
		/// </summary>
		public const string DynamicLexerChildStateKeyDuplicated = "LEX041";
		
		/// <summary>
		/// A child state for a lexical state in the dynamic lexer could not be found.
		/// </summary>
		public const string DynamicLexerChildStateNotFound = "LEX042";
		
		/// <summary>
		/// The scope transition in a lexical state in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerScopeTransitionInvalid = "LEX046";

		/// <summary>
		/// A pattern group key in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerPatternGroupKeyInvalid = "LEX050";
		
		/// <summary>
		/// A pattern group key in the dynamic lexer has been duplicated.
		/// </summary>
		public const string DynamicLexerPatternGroupKeyDuplicated = "LEX051";
		
		/// <summary>
		/// A classification type in a pattern group in the dynamic lexer could not be found.
		/// </summary>
		public const string DynamicLexerPatternGroupClassificationTypeNotFound = "LEX052";
		
		/// <summary>
		/// The token ID for a pattern group in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerPatternGroupTokenIdInvalid = "LEX053";
		
		/// <summary>
		/// The token key for a pattern group in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerPatternGroupTokenKeyInvalid = "LEX054";
		
		/// <summary>
		/// A pattern group in the dynamic lexer defines does not define any patterns.
		/// </summary>
		public const string DynamicLexerPatternGroupNoPatterns = "LEX055";
		
		/// <summary>
		/// A pattern in a pattern group in the dynamic lexer is empty.
		/// </summary>
		public const string DynamicLexerPatternGroupEmptyPattern = "LEX056";

		/// <summary>
		/// A pattern in a pattern group in the dynamic lexer was auto-corrected.
		/// </summary>
		public const string DynamicLexerPatternGroupRegexAutoCorrect = "LEX057";
		
		/// <summary>
		/// A pattern in a pattern group in the dynamic lexer is invalid.
		/// </summary>
		public const string DynamicLexerPatternGroupPatternInvalid = "LEX058";

		/// <summary>
		/// The dataflow lexer image file is invalid.
		/// </summary>
		public const string DataflowLexerImageFileInvalid = "LEX060";

		/// <summary>
		/// The dataflow lexer parser name is invalid.
		/// </summary>
		public const string DataflowLexerParserNameInvalid = "LEX061";

		/// <summary>
		/// A lexical state ID in the programmatic lexer is invalid.
		/// </summary>
		public const string ProgrammaticLexerStateIdInvalid = "LEX070";
		
		/// <summary>
		/// A lexical state key in the programmatic lexer is invalid.
		/// </summary>
		public const string ProgrammaticLexerStateKeyInvalid = "LEX071";
		
		/// <summary>
		/// A lexical state key in the programmatic lexer has been duplicated.
		/// </summary>
		public const string ProgrammaticLexerStateKeyDuplicated = "LEX072";

		/// <summary>
		/// A token declaration ID in the programmatic lexer is invalid.
		/// </summary>
		public const string ProgrammaticTokenDeclarationIdInvalid = "LEX073";
		
		/// <summary>
		/// A token declaration key in the programmatic lexer is invalid.
		/// </summary>
		public const string ProgrammaticTokenDeclarationKeyInvalid = "LEX074";
		
		/// <summary>
		/// A token declaration key in the programmatic lexer has been duplicated.
		/// </summary>
		public const string ProgrammaticTokenDeclarationKeyDuplicated = "LEX075";
		
		/// <summary>
		/// The classification type key for a token declaration in the programmatic lexer is invalid.
		/// </summary>
		public const string ProgrammaticTokenDeclarationClassificationTypeNotFound = "LEX076";

	}

}
