namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies the platform that an assembly targets.
	/// </summary>
	public enum AssemblyPlatform {

		/// <summary>
		/// The .NET framework, without a user interface platform.
		/// </summary>
		Net,

		/// <summary>
		/// The .NET framework with Windows Presentation Foundation.
		/// </summary>
		Net_WPF,

	}

}
