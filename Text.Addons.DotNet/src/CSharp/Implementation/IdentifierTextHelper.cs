using System.Text;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// Provides helpers for the text of C# identifiers.
	/// </summary>
	internal static class IdentifierTextHelper {

		/// <summary>
		/// Returns identifier text as a name: without the <c>@</c> that lets a keyword be an identifier, and without white space.
		/// </summary>
		/// <param name="text">The identifier text, possibly several identifiers separated by dots.</param>
		/// <returns>The normalized text, or <see langword="null"/> for no text.</returns>
		public static string Normalize(string text) {
			if (text == null)
				return null;

			StringBuilder result = new StringBuilder(text.Length);
			bool isPartStart = true;
			foreach (char ch in text) {
				if (char.IsWhiteSpace(ch))
					continue;
				if ((ch == '@') && isPartStart) {
					isPartStart = false;
					continue;
				}
				isPartStart = (ch == '.');
				result.Append(ch);
			}
			return result.ToString();
		}
	}
}
