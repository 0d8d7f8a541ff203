// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {

	/// <summary>
	/// Makes a region out of a control.
	/// </summary>
	public interface IRegionAdapter {

		/// <summary>Creates a region named <paramref name="regionName"/> served by <paramref name="regionTarget"/>.</summary>
		IRegion Initialize(object regionTarget, string regionName);
	}
}
