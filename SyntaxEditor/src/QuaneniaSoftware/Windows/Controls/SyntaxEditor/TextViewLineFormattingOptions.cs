namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The options a text view formats its lines with, read from its editor.
	/// </summary>
	public class TextViewLineFormattingOptions {

		private bool isWhitespaceVisible;
		private WordWrapMode wordWrapMode;

		/// <summary>Initializes the options.</summary>
		public TextViewLineFormattingOptions(bool isWhitespaceVisible, WordWrapMode wordWrapMode) {
			this.isWhitespaceVisible = isWhitespaceVisible;
			this.wordWrapMode = wordWrapMode;
		}

		/// <summary>Gets whether spaces and tabs are drawn.</summary>
		public bool IsWhitespaceVisible {
			get { return isWhitespaceVisible; }
		}

		/// <summary>Gets how lines wrap.</summary>
		public WordWrapMode WordWrapMode {
			get { return wordWrapMode; }
		}
	}
}
