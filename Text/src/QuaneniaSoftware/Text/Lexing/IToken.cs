namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A token made by a lexer: an id and key for a span of text, in a lexical state.
	/// </summary>
	public interface IToken {

		/// <summary>Gets the token id.</summary>
		int Id { get; }

		/// <summary>Gets the token key.</summary>
		string Key { get; }

		/// <summary>Gets the id of the lexical state the token was made in.</summary>
		int LexicalStateId { get; }

		/// <summary>Gets or sets the start offset.</summary>
		int StartOffset { get; set; }

		/// <summary>Gets or sets the number of characters.</summary>
		int Length { get; set; }

		/// <summary>Gets the end offset.</summary>
		int EndOffset { get; }

		/// <summary>Gets the start position.</summary>
		TextPosition StartPosition { get; }

		/// <summary>Gets the end position.</summary>
		TextPosition EndPosition { get; }

		/// <summary>Gets the offset range.</summary>
		TextRange TextRange { get; }

		/// <summary>Gets the position range.</summary>
		TextPositionRange PositionRange { get; }

		/// <summary>Returns whether the offset is in the token.</summary>
		bool Contains(int offset);

		/// <summary>Returns whether the position is in the token.</summary>
		bool Contains(TextPosition position);
	}
}
