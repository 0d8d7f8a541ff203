namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Reads the characters of a text buffer forwards and backwards.
	/// </summary>
	public interface ITextBufferReader {

		/// <summary>Gets the number of characters in the buffer.</summary>
		int Length { get; }

		/// <summary>Gets or sets the offset of the next character to read.</summary>
		int Offset { get; set; }

		/// <summary>Gets the position of <see cref="Offset"/>.</summary>
		TextPosition Position { get; }

		/// <summary>Gets whether the reader is at offset zero.</summary>
		bool IsAtStart { get; }

		/// <summary>Gets whether the reader is at the end of the buffer.</summary>
		bool IsAtEnd { get; }

		/// <summary>Gets whether <see cref="Push"/> saved offsets that <see cref="Pop"/> has not restored.</summary>
		bool HasStackEntries { get; }

		/// <summary>Returns the character at the offset without moving, or '\0' at the end.</summary>
		char Peek();

		/// <summary>Returns the character the given distance ahead without moving, or '\0' outside the buffer.</summary>
		char Peek(int delta);

		/// <summary>Returns the character before the offset without moving, or '\0' at the start.</summary>
		char PeekReverse();

		/// <summary>Returns the character at the offset and moves past it, or '\0' at the end.</summary>
		char Read();

		/// <summary>Moves back one character and returns it, or '\0' at the start.</summary>
		char ReadReverse();

		/// <summary>Reads until just after <paramref name="character"/>, stopping at <paramref name="maxOffset"/>; returns whether it was found.</summary>
		bool ReadThrough(char character, int maxOffset);

		/// <summary>Returns the text of a span.</summary>
		string GetSubstring(int offset, int length);

		/// <summary>Saves the offset.</summary>
		void Push();

		/// <summary>Restores the offset last saved by <see cref="Push"/>.</summary>
		void Pop();
	}
}
