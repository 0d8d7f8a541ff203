// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions.Behaviors {
	using System.Windows;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// A region behavior that needs the control serving the region.
	/// </summary>
	public interface IHostAwareRegionBehavior : IRegionBehavior {

		/// <summary>Gets or sets the control serving the region.</summary>
		DependencyObject HostControl { get; set; }
	}
}
