using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.LanguageSerialization {
	/// <summary>
	/// Represents a language serialization validation error that was created during validation.
	/// </summary>
	public class ValidationError : ParseError {

		private string code;
		private object context;

		/// <summary>
		/// Gets the error category.
		/// </summary>
		/// <value>
		/// The error category if defined by the parser; otherwise, <c>null</c>.
		/// </value>
		public string Category {
			get {
				if (code == null)
					return null;
				
				if (code.Length < 3)
					return null;
				
				string prefix = Code.Substring(0, 3);
				if (prefix == ValidationErrorCode.AstNodesAstNodeKeyInvalid.Substring(0, 3))
					return Resources.CategoryASTNodes;
				else if (prefix == ValidationErrorCode.ClassificationTypesClassificationTypeKeyInvalid.Substring(0, 3))
					return Resources.CategoryClassificationTypes;
				else if (prefix == ValidationErrorCode.CodeGenerationOutputLanguageKeyInvalid.Substring(0, 3))
					return Resources.CategoryCodeGeneration;
				else if (prefix == ValidationErrorCode.GeneralPropertiesLanguageKeyInvalid.Substring(0, 3))
					return Resources.CategoryGeneralProperties;
				else if (prefix == ValidationErrorCode.LexerNone.Substring(0, 3))
					return Resources.CategoryLexer;

				return null;
			}
		}

		/// <summary>
		/// Gets the error validation code.
		/// </summary>
		/// <value>The error validation code.</value>
		public string Code {
			get { return code; }
			set { code = value; }
		}

		/// <summary>
		/// Gets the associated context.
		/// </summary>
		/// <value>The associated context.</value>
		public object Context {
			get { return context; }
			set { context = value; }
		}

	}

}
