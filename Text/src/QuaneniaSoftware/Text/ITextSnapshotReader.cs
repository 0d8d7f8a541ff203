using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Reads a snapshot by characters and by the tokens its language's lexer makes.
	/// </summary>
	public interface ITextSnapshotReader {

		/// <summary>Gets the snapshot being read.</summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>Gets the language whose lexer makes the tokens.</summary>
		ISyntaxLanguage Language { get; }

		/// <summary>Gets a character reader that shares this reader's offset.</summary>
		ITextBufferReader BufferReader { get; }

		/// <summary>Gets or sets the offset.</summary>
		int Offset { get; set; }

		/// <summary>Gets the position of the offset.</summary>
		TextPosition Position { get; }

		/// <summary>Gets the line that holds the offset.</summary>
		ITextSnapshotLine SnapshotLine { get; }

		/// <summary>Gets the token that holds the offset, or <see langword="null"/>.</summary>
		IToken Token { get; }

		/// <summary>Gets the text of <see cref="Token"/>.</summary>
		string TokenText { get; }

		/// <summary>Gets whether the offset is at the end.</summary>
		bool IsAtSnapshotEnd { get; }

		/// <summary>Gets whether the offset is at the start of its line.</summary>
		bool IsAtSnapshotLineStart { get; }

		/// <summary>Gets whether the offset is at the end of its line.</summary>
		bool IsAtSnapshotLineEnd { get; }

		/// <summary>Gets whether the offset is at the start of a token.</summary>
		bool IsAtTokenStart { get; }

		/// <summary>Returns the character at the offset, or '\0'.</summary>
		char PeekCharacter();

		/// <summary>Returns the character before the offset, or '\0'.</summary>
		char PeekCharacterReverse();

		/// <summary>Returns the character at the offset and moves past it, or '\0'.</summary>
		char ReadCharacter();

		/// <summary>Moves back one character and returns it, or '\0'.</summary>
		char ReadCharacterReverse();

		/// <summary>Returns the token after the current one without moving, or <see langword="null"/>.</summary>
		IToken PeekToken();

		/// <summary>Returns the token that ends at or before the offset (or the one holding it, past its start) without moving, or <see langword="null"/>.</summary>
		IToken PeekTokenReverse();

		/// <summary>Returns the current token and moves to the next one.</summary>
		IToken ReadToken();

		/// <summary>Moves to the start of the token <see cref="PeekTokenReverse"/> gives and returns it, or <see langword="null"/> at the start.</summary>
		IToken ReadTokenReverse();

		/// <summary>Moves to the start of the current token.</summary>
		bool GoToCurrentTokenStart();

		/// <summary>Moves to the start of the next token.</summary>
		bool GoToNextToken();

		/// <summary>Moves forwards over <paramref name="count"/> tokens.</summary>
		bool GoToNextToken(int count);

		/// <summary>Moves to the start of the previous token.</summary>
		bool GoToPreviousToken();

		/// <summary>Moves backwards over <paramref name="count"/> tokens.</summary>
		bool GoToPreviousToken(int count);

		/// <summary>Moves forwards to the next token with one of the ids; stays put if none is found.</summary>
		bool GoToNextTokenWithId(params int[] ids);

		/// <summary>Moves backwards to the previous token with one of the ids; stays put if none is found.</summary>
		bool GoToPreviousTokenWithId(params int[] ids);
	}
}
