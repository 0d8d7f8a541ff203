// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {

	/// <summary>
	/// Holds regions by name.
	/// </summary>
	public interface IRegionManager {

		/// <summary>Gets the regions.</summary>
		IRegionCollection Regions { get; }

		/// <summary>Creates a new, empty region manager of the same kind.</summary>
		IRegionManager CreateRegionManager();
	}
}
