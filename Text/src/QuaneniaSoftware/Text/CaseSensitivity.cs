namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Says how letter case is treated when matching text.
	/// </summary>
	public enum CaseSensitivity {
		/// <summary>Case must match.</summary>
		Sensitive,
		/// <summary>Case is ignored.</summary>
		Insensitive,
		/// <summary>Case is ignored and the text is corrected to the pattern's case.</summary>
		AutoCorrect,
	}
}
