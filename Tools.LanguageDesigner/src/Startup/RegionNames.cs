namespace QuaneniaSoftware.Tools.LanguageDesigner {

	/// <summary>
	/// The names of the Language Designer's regions.
	/// </summary>
	public static class RegionNames {

		/// <summary>The shell's region that holds the ribbon.</summary>
		public const string RibbonRegion = "RibbonRegion";

		/// <summary>The shell's region that holds the dock site.</summary>
		public const string DockSiteRegion = "DockSiteRegion";

		/// <summary>The dock site's region, whose views open as document and tool windows.</summary>
		public const string DockingWindowsRegion = "DockingWindowsRegion";
	}
}
