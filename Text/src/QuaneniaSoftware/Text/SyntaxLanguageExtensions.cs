using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Shortcuts for getting the common services of a <see cref="ISyntaxLanguage"/>.
	/// </summary>
	public static class SyntaxLanguageExtensions {

		/// <summary>Returns the lexer, or <see langword="null"/>.</summary>
		public static ILexer GetLexer(this ISyntaxLanguage language) {
			return (language != null ? language.GetService<ILexer>() : null);
		}

		/// <summary>Returns the parser, or <see langword="null"/>.</summary>
		public static IParser GetParser(this ISyntaxLanguage language) {
			return (language != null ? language.GetService<IParser>() : null);
		}

		/// <summary>Returns the text formatter, or <see langword="null"/>.</summary>
		public static ITextFormatter GetTextFormatter(this ISyntaxLanguage language) {
			return (language != null ? language.GetService<ITextFormatter>() : null);
		}
	}
}
