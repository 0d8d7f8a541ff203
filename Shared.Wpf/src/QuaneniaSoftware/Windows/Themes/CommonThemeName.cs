namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Specifies the common themes for which theme dictionaries are written.
	/// </summary>
	/// <remarks>
	/// The name of a value, as returned by <c>ToString()</c>, is the theme name of a <see cref="ThemedResourceDictionary"/>.
	/// </remarks>
	public enum CommonThemeName {

		/// <summary>
		/// The Windows Aero theme, normal colour.
		/// </summary>
		WindowsAeroNormalColor,

		/// <summary>
		/// The Windows Classic theme.
		/// </summary>
		WindowsClassic,

		/// <summary>
		/// The Windows Luna theme, Homestead (olive green) colour.
		/// </summary>
		WindowsLunaHomestead,

		/// <summary>
		/// The Windows Luna theme, Metallic (silver) colour.
		/// </summary>
		WindowsLunaMetallic,

		/// <summary>
		/// The Windows Luna theme, normal (blue) colour.
		/// </summary>
		WindowsLunaNormalColor,

		/// <summary>
		/// The Windows Royale theme, normal colour.
		/// </summary>
		WindowsRoyaleNormalColor,

		/// <summary>
		/// The Office 2007 theme on Windows, black.
		/// </summary>
		WindowsOffice2007Black,

		/// <summary>
		/// The Office 2007 theme on Windows, blue.
		/// </summary>
		WindowsOffice2007Blue,

		/// <summary>
		/// The Office 2007 theme on Windows, silver.
		/// </summary>
		WindowsOffice2007Silver,

		/// <summary>
		/// The Office 2010 theme, black.
		/// </summary>
		Office2010Black,

		/// <summary>
		/// The Office 2010 theme, blue.
		/// </summary>
		Office2010Blue,

		/// <summary>
		/// The Office 2010 theme, silver.
		/// </summary>
		Office2010Silver,

	}

}
