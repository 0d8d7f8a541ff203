/// <summary>
/// The string decoder of this assembly. No decoding scheme is known, so the text is handed back as it is.
/// </summary>
internal static class Module {

	/// <summary>Returns <paramref name="text"/> unchanged.</summary>
	internal static string Decrypt(string text, int key) {
		return text;
	}
}
