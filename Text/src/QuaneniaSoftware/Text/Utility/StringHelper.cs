using System;
using System.Text;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// String helpers for text editing.
	/// </summary>
	public static class StringHelper {

		/// <summary>Returns whitespace that fills <paramref name="columns"/> columns, with tabs unless <paramref name="tabsToSpaces"/>.</summary>
		public static string GetIndentText(bool tabsToSpaces, int tabSize, int columns) {
			if (columns <= 0)
				return String.Empty;
			if (tabsToSpaces || tabSize <= 0)
				return new string(' ', columns);
			return new string('\t', columns / tabSize) + new string(' ', columns % tabSize);
		}

		/// <summary>Removes spaces and tabs that end each line; returns whether the text changed.</summary>
		public static bool TrimTrailingWhitespace(ref string text) {
			if (String.IsNullOrEmpty(text))
				return false;
			StringBuilder result = new StringBuilder(text.Length);
			int lineStart = 0;
			for (int index = 0; index <= text.Length; index++) {
				if (index == text.Length || text[index] == '\r' || text[index] == '\n') {
					int end = index;
					while (end > lineStart && (text[end - 1] == ' ' || text[end - 1] == '\t'))
						end--;
					result.Append(text, lineStart, end - lineStart);
					if (index < text.Length)
						result.Append(text[index]);
					lineStart = index + 1;
				}
			}
			string trimmed = result.ToString();
			if (trimmed == text)
				return false;
			text = trimmed;
			return true;
		}
	}
}
