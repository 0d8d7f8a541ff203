// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// The regions of a region manager, by name; adding a region sets its region manager.
	/// </summary>
	internal class RegionCollection : IRegionCollection {

		private readonly IRegionManager regionManager;
		private readonly List<IRegion> regions = new List<IRegion>();

		internal RegionCollection(IRegionManager regionManager) {
			this.regionManager = regionManager;
		}

		public IRegion this[string regionName] {
			get {
				IRegion region = this.regions.FirstOrDefault(r => r.Name == regionName);
				if (region == null)
					throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "The region manager does not contain the region '{0}'.", regionName));
				return region;
			}
		}

		public void Add(IRegion region) {
			if (region == null) throw new ArgumentNullException("region");
			if (region.Name == null) throw new InvalidOperationException("A region without a name cannot be added to a region manager.");
			if (this.ContainsRegionWithName(region.Name))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "A region named '{0}' is already registered.", region.Name));
			this.regions.Add(region);
			region.RegionManager = this.regionManager;
		}

		public bool Remove(string regionName) {
			IRegion region = this.regions.FirstOrDefault(r => r.Name == regionName);
			if (region == null) return false;
			this.regions.Remove(region);
			region.RegionManager = null;
			return true;
		}

		public bool ContainsRegionWithName(string regionName) {
			return this.regions.Any(r => r.Name == regionName);
		}

		public IEnumerator<IRegion> GetEnumerator() {
			return this.regions.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}
}
