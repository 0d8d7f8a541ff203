namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A token made by a <see cref="DynamicLexer"/>, with its lexical state and classification type.
	/// </summary>
	public class DynamicToken : TokenBase {

		private int id;
		private string key;
		private int lexicalStateId;
		private IClassificationType classificationType;

		/// <summary>Initializes a token.</summary>
		public DynamicToken(int startOffset, int length, TextPosition startPosition, TextPosition endPosition,
			int id, string key, int lexicalStateId, IClassificationType classificationType)
			: base(startOffset, length, startPosition, endPosition) {
			this.id = id;
			this.key = key;
			this.lexicalStateId = lexicalStateId;
			this.classificationType = classificationType;
		}

		public override int Id {
			get { return id; }
		}

		public override string Key {
			get { return key; }
		}

		public override int LexicalStateId {
			get { return lexicalStateId; }
		}

		/// <summary>Gets the classification type, or <see langword="null"/>.</summary>
		public IClassificationType ClassificationType {
			get { return classificationType; }
		}
	}
}
