namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Turns the text of a snapshot range into tokens handed to an <see cref="ILexerTarget"/>.
	/// </summary>
	public interface ILexer {

		/// <summary>Gets the key.</summary>
		string Key { get; }

		/// <summary>Lexes the range, starting where the target says, and returns the range lexed.</summary>
		TextRange Parse(TextSnapshotRange snapshotRange, ILexerTarget parseTarget);
	}
}
