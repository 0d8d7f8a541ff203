// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {
	using System.Collections.Generic;

	/// <summary>
	/// The behaviors of a region, by key.
	/// </summary>
	public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>> {

		/// <summary>Adds and attaches a behavior under a new key.</summary>
		void Add(string key, IRegionBehavior regionBehavior);

		/// <summary>Returns whether a behavior has the key.</summary>
		bool ContainsKey(string key);

		/// <summary>Gets the behavior with the key.</summary>
		IRegionBehavior this[string key] { get; }
	}
}
