// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// The behaviors of a region; adding one attaches it to the region.
	/// </summary>
	public class RegionBehaviorCollection : IRegionBehaviorCollection {

		private readonly IRegion region;
		private readonly Dictionary<string, IRegionBehavior> behaviors = new Dictionary<string, IRegionBehavior>();

		/// <summary>
		/// Initializes a new instance of the <see cref="RegionBehaviorCollection"/> class.
		/// </summary>
		/// <param name="region">The region the behaviors work on.</param>
		public RegionBehaviorCollection(IRegion region) {
			this.region = region;
		}

		/// <summary>Gets the behavior with the key.</summary>
		public IRegionBehavior this[string key] {
			get { return this.behaviors[key]; }
		}

		/// <summary>Adds the behavior under a new key and attaches it to the region.</summary>
		public void Add(string key, IRegionBehavior regionBehavior) {
			if (key == null) throw new ArgumentNullException("key");
			if (regionBehavior == null) throw new ArgumentNullException("regionBehavior");
			if (this.behaviors.ContainsKey(key))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "A behavior with the key '{0}' is already in the region.", key), "key");
			this.behaviors.Add(key, regionBehavior);
			regionBehavior.Region = this.region;
			regionBehavior.Attach();
		}

		/// <summary>Returns whether a behavior has the key.</summary>
		public bool ContainsKey(string key) {
			return this.behaviors.ContainsKey(key);
		}

		/// <summary>Returns an enumerator over the behaviors.</summary>
		public IEnumerator<KeyValuePair<string, IRegionBehavior>> GetEnumerator() {
			return this.behaviors.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}
}
