/*
 * Makes the find text match literally by escaping regex metacharacters. Each $ in the replace text
 * is doubled so that substitution inserts it as written. Null counts as empty.
 */
using System.Text.RegularExpressions;

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// Finds text as written.
	/// </summary>
	internal class NormalSearchPatternProvider : ISearchPatternProvider {

		public string Key {
			get { return "Normal"; }
		}

		public string Description {
			get { return "Normal"; }
		}

		public string GetFindPattern(string findText) {
			return Regex.Escape(findText ?? string.Empty);
		}

		public string GetReplacePattern(string replaceText) {
			return (replaceText ?? string.Empty).Replace("$", "$$");
		}
	}
}
