using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A state of a lexer, with its own patterns.
	/// </summary>
	public interface ILexicalState : IKeyedObject {

		/// <summary>Gets the id.</summary>
		int Id { get; }

		/// <summary>Gets the lexer that owns the state.</summary>
		ILexer Lexer { get; }
	}
}
