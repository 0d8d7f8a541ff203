/*
 * Holds one edit: a start offset, a number of characters removed there and the text inserted in
 * their place. The public constructor rejects negative values, while the internal setters let
 * TextChange rewrite offset, length and deleted text when the change runs; DeletedText stays null
 * until then, and InsertedText is never null.
 */
using System;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ITextChangeOperation"/>.
	/// </summary>
	public class TextChangeOperation : ITextChangeOperation {

		private int startOffset;
		private int deletionLength;
		private string deletedText;
		private string insertedText;

		/// <summary>Initializes an operation that deletes a span and inserts text at its start.</summary>
		public TextChangeOperation(int startOffset, int deletionLength, string insertedText) {
			if (startOffset < 0)
				throw new ArgumentOutOfRangeException("startOffset");
			if (deletionLength < 0)
				throw new ArgumentOutOfRangeException("deletionLength");
			this.startOffset = startOffset;
			this.deletionLength = deletionLength;
			this.insertedText = insertedText ?? String.Empty;
		}

		public int StartOffset {
			get { return startOffset; }
			internal set { startOffset = value; }
		}

		public int DeletionLength {
			get { return deletionLength; }
			internal set { deletionLength = value; }
		}

		public string DeletedText {
			get { return deletedText; }
			internal set { deletedText = value; }
		}

		public int InsertionLength {
			get { return insertedText.Length; }
		}

		public string InsertedText {
			get { return insertedText; }
			internal set { insertedText = value ?? String.Empty; }
		}

		/// <summary>Returns the offset, deletion length and inserted text.</summary>
		public override string ToString() {
			// An operation at 4 removing 2 characters and inserting ab prints as @4 -2 +"ab".
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "@{0} -{1} +\"{2}\"", startOffset, deletionLength, insertedText);
		}
	}
}
