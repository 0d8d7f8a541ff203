using System.Collections.Generic;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a lexer.
	/// </summary>
	public interface ILexer {

		/// <summary>
		/// Gets the ordered list of lexical states.
		/// </summary>
		/// <value>The ordered list of lexical states.</value>
		IList<LexicalStateBase> LexicalStates { get; }

		/// <summary>
		/// Gets the ordered list of token declarations.
		/// </summary>
		/// <value>The ordered list of token declarations.</value>
		IList<TokenDeclarationBase> TokenDeclarations { get; }

	}

}
