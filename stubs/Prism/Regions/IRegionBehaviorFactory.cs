// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Makes the behaviors that every adapted region gets; enumerates their keys.
	/// </summary>
	public interface IRegionBehaviorFactory : IEnumerable<string> {

		/// <summary>Registers a behavior type under a key, unless the key is taken.</summary>
		void AddIfMissing(string behaviorKey, Type behaviorType);

		/// <summary>Returns whether a behavior type has the key.</summary>
		bool ContainsKey(string behaviorKey);

		/// <summary>Creates the behavior registered under the key.</summary>
		IRegionBehavior CreateFromKey(string key);
	}
}
