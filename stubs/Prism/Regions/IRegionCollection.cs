// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {
	using System.Collections.Generic;

	/// <summary>
	/// The regions of a region manager, by name.
	/// </summary>
	public interface IRegionCollection : IEnumerable<IRegion> {

		/// <summary>Gets the region with the name; throws if there is none.</summary>
		IRegion this[string regionName] { get; }

		/// <summary>Adds a region; its name must be new.</summary>
		void Add(IRegion region);

		/// <summary>Removes the region with the name.</summary>
		bool Remove(string regionName);

		/// <summary>Returns whether a region has the name.</summary>
		bool ContainsRegionWithName(string regionName);
	}
}
