namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The casings a case change action applies.
	/// </summary>
	public enum CharacterCasing {
		Normal,
		Upper,
		Lower,
	}
}
