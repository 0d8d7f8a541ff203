using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Reads the tokens that an LL parser consumes, with look-ahead and a position stack.
	/// </summary>
	public interface ITokenReader {

		/// <summary>Consumes the look-ahead token.</summary>
		void Advance();

		/// <summary>Advances until the look-ahead token has the id.</summary>
		/// <param name="tokenId">The token id.</param>
		/// <returns>Whether a token with the id was found before the end.</returns>
		bool AdvanceTo(int tokenId);

		/// <summary>Advances until the look-ahead token has one of the ids.</summary>
		/// <param name="tokenIds">The token ids.</param>
		/// <returns>Whether a token with one of the ids was found before the end.</returns>
		bool AdvanceTo(params int[] tokenIds);

		/// <summary>Returns whether the next tokens have the ids, in order.</summary>
		/// <param name="tokenIds">The token ids.</param>
		/// <returns>Whether the next tokens have the ids.</returns>
		bool AreNext(params int[] tokenIds);

		/// <summary>Returns a look-ahead token; 1 is the next token.</summary>
		/// <param name="count">The look-ahead distance, from 1.</param>
		/// <returns>The token, or <see langword="null"/> past the end.</returns>
		IToken GetLookAheadToken(int count);

		/// <summary>Returns the text of a token.</summary>
		/// <param name="token">The token.</param>
		/// <returns>The text of the token.</returns>
		string GetTokenText(IToken token);

		/// <summary>Moves the reader back to its start.</summary>
		void Initialize();

		/// <summary>Gets whether the reader is at the end of the tokens.</summary>
		bool IsAtEnd { get; }

		/// <summary>Gets the next token, which has not been consumed yet.</summary>
		IToken LookAheadToken { get; }

		/// <summary>Gets the offset where the look-ahead token starts.</summary>
		int Offset { get; }

		/// <summary>Returns the position of an offset.</summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The position.</returns>
		TextPosition OffsetToPosition(int offset);

		/// <summary>Goes back to the position saved by the last <see cref="Push"/>.</summary>
		/// <returns>Whether there was a saved position.</returns>
		bool Pop();

		/// <summary>Saves the current position.</summary>
		void Push();

		/// <summary>Gets the last consumed token.</summary>
		IToken Token { get; }
	}
}
