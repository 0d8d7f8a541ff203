namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// Takes the find text as a regular expression.
	/// </summary>
	internal class RegexSearchPatternProvider : ISearchPatternProvider {

		public string Key {
			get { return "RegularExpression"; }
		}

		public string Description {
			get { return "Regular expression"; }
		}

		public string GetFindPattern(string findText) {
			return findText ?? string.Empty;
		}

		public string GetReplacePattern(string replaceText) {
			return replaceText ?? string.Empty;
		}
	}
}
