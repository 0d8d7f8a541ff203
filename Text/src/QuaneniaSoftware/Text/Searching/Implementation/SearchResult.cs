/*
 * Holds one match: its range in the snapshot, the matched text, and the expanded replacement,
 * which TextSearcher leaves null when no replace text was given.
 */
namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// The default <see cref="ISearchResult"/>.
	/// </summary>
	internal class SearchResult : ISearchResult {

		private TextRange textRange;
		private string text;
		private string replaceText;

		internal SearchResult(TextRange textRange, string text, string replaceText) {
			this.textRange = textRange;
			this.text = text;
			this.replaceText = replaceText;
		}

		public TextRange TextRange {
			get { return textRange; }
		}

		public string Text {
			get { return text; }
		}

		public string ReplaceText {
			get { return replaceText; }
		}
	}
}
