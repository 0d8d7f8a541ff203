using System.Text;
using System.Text.RegularExpressions;

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// Takes the find text as a wildcard pattern: * any run of characters on a line, ? any character, # any digit.
	/// </summary>
	internal class WildcardSearchPatternProvider : ISearchPatternProvider {

		public string Key {
			get { return "Wildcard"; }
		}

		public string Description {
			get { return "Wildcard"; }
		}

		public string GetFindPattern(string findText) {
			StringBuilder pattern = new StringBuilder();
			foreach (char ch in findText ?? string.Empty) {
				switch (ch) {
					case '*':
						pattern.Append(@"[^\n]*?");
						break;
					case '?':
						pattern.Append(@"[^\n]");
						break;
					case '#':
						pattern.Append(@"\d");
						break;
					default:
						pattern.Append(Regex.Escape(ch.ToString()));
						break;
				}
			}
			return pattern.ToString();
		}

		public string GetReplacePattern(string replaceText) {
			return (replaceText ?? string.Empty).Replace("$", "$$");
		}
	}
}
