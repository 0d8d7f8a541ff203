using System;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A base class for tokens; derived classes give the id and key.
	/// </summary>
	public abstract class TokenBase : IToken {

		private int startOffset;
		private int length;
		private TextPosition startPosition;
		private TextPosition endPosition;

		/// <summary>Initializes a new instance of the <see cref="TokenBase"/> class.</summary>
		protected TokenBase(int startOffset, int length, TextPosition startPosition, TextPosition endPosition) {
			if (length < 0)
				throw new ArgumentOutOfRangeException("length");
			this.startOffset = startOffset;
			this.length = length;
			this.startPosition = startPosition;
			this.endPosition = endPosition;
		}

		/// <summary>Gets the token id.</summary>
		public abstract int Id { get; }

		/// <summary>Gets the token key.</summary>
		public abstract string Key { get; }

		/// <summary>Gets the id of the lexical state the token was made in (0 when the lexer has no states).</summary>
		public virtual int LexicalStateId {
			get { return 0; }
		}

		/// <summary>Gets or sets the start offset.</summary>
		public int StartOffset {
			get { return startOffset; }
			set { startOffset = value; }
		}

		/// <summary>Gets or sets the number of characters.</summary>
		public int Length {
			get { return length; }
			set { length = value; }
		}

		/// <summary>Gets the end offset.</summary>
		public int EndOffset {
			get { return startOffset + length; }
		}

		/// <summary>Gets the start position.</summary>
		public TextPosition StartPosition {
			get { return startPosition; }
		}

		/// <summary>Gets the end position.</summary>
		public TextPosition EndPosition {
			get { return endPosition; }
		}

		/// <summary>Gets the offset range.</summary>
		public TextRange TextRange {
			get { return new TextRange(startOffset, startOffset + length); }
		}

		/// <summary>Gets the position range.</summary>
		public TextPositionRange PositionRange {
			get { return new TextPositionRange(startPosition, endPosition); }
		}

		/// <summary>Returns whether the offset is in the token.</summary>
		public bool Contains(int offset) {
			return offset >= startOffset && offset < startOffset + length;
		}

		/// <summary>Returns whether the position is in the token.</summary>
		public bool Contains(TextPosition position) {
			return position >= startPosition && position < endPosition;
		}

		/// <summary>Returns the key, id and range.</summary>
		public override string ToString() {
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}[{1}] {2}", this.Key, this.Id, this.TextRange);
		}
	}
}
