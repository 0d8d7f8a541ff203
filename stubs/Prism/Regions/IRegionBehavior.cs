// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {

	/// <summary>
	/// Adds behaviour to a region once attached.
	/// </summary>
	public interface IRegionBehavior {

		/// <summary>Gets or sets the region the behavior works on.</summary>
		IRegion Region { get; set; }

		/// <summary>Starts the behavior.</summary>
		void Attach();
	}
}
