using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// Gives IntelliPrompt content written as an HTML snippet, and encodes text for such snippets.
	/// </summary>
	public class HtmlContentProvider : IContentProvider {

		private string htmlSnippet;

		/// <summary>Initializes a provider of a snippet.</summary>
		public HtmlContentProvider(string htmlSnippet) {
			this.htmlSnippet = htmlSnippet;
		}

		/// <summary>Gets the snippet.</summary>
		public string HtmlSnippet {
			get { return htmlSnippet; }
		}

		/// <summary>Returns the snippet's text, with line breaks for &lt;br/&gt; and the tags and entities resolved, in a text block.</summary>
		public object GetContent() {
			if (htmlSnippet == null)
				return null;
			string text = Regex.Replace(htmlSnippet, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", string.Empty);
			text = System.Net.WebUtility.HtmlDecode(text);
			TextBlock textBlock = new TextBlock();
			textBlock.Text = text;
			textBlock.TextWrapping = TextWrapping.Wrap;
			return textBlock;
		}

		/// <summary>
		/// Returns text with the HTML special characters encoded; with <paramref name="encodeWhitespace"/> line ends become
		/// &lt;br/&gt; and runs of spaces keep their width.
		/// </summary>
		public static string EncodeString(string text, bool encodeWhitespace) {
			if (string.IsNullOrEmpty(text))
				return text;
			StringBuilder builder = new StringBuilder(text.Length + 16);
			for (int index = 0; index < text.Length; index++) {
				char c = text[index];
				switch (c) {
					case '&':
						builder.Append("&amp;");
						break;
					case '<':
						builder.Append("&lt;");
						break;
					case '>':
						builder.Append("&gt;");
						break;
					case '"':
						builder.Append("&quot;");
						break;
					case '\n':
						builder.Append(encodeWhitespace ? "<br/>" : "\n");
						break;
					case '\r':
						if (!encodeWhitespace)
							builder.Append(c);
						break;
					case ' ':
						builder.Append((encodeWhitespace && (index + 1 < text.Length) && (text[index + 1] == ' ')) ? "&nbsp;" : " ");
						break;
					default:
						builder.Append(c);
						break;
				}
			}
			return builder.ToString();
		}
	}
}
