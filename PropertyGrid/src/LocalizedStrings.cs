using System;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Reads one message out of a list of messages held in one string, one message per line.
	/// </summary>
	internal static class LocalizedStrings {

		/// <summary>
		/// Returns the message at the specified position.
		/// </summary>
		/// <param name="resources">The messages, one per line.</param>
		/// <param name="index">The one-based position of the message.</param>
		/// <returns>The message, or an empty string if there is no message at that position.</returns>
		internal static string GetString(string resources, int index) {
			if (string.IsNullOrEmpty(resources))
				return string.Empty;

			string[] lines = resources.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
			if ((index < 1) || (index > lines.Length))
				return string.Empty;
			return lines[index - 1];
		}

	}

}
