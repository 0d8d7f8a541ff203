/// <summary>
/// Holds the string decoder of this assembly; the encoding is unknown, so the text is handed back unchanged.
/// </summary>
internal static class Module {

	/// <summary>
	/// Returns the specified text unchanged.
	/// </summary>
	/// <param name="text">The text.</param>
	/// <param name="index">The index of the text; not used.</param>
	/// <returns>The <paramref name="text"/>.</returns>
	internal static string a(string text, int index) {
		return text;
	}

}
