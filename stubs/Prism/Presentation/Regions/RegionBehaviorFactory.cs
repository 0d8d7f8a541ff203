// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Makes, by key, the behaviors every adapted region gets.
	/// </summary>
	public class RegionBehaviorFactory : IRegionBehaviorFactory {

		private readonly Dictionary<string, Type> registeredBehaviors = new Dictionary<string, Type>();

		/// <summary>Registers a behavior type under a key, unless the key is taken.</summary>
		public void AddIfMissing(string behaviorKey, Type behaviorType) {
			if (behaviorKey == null) throw new ArgumentNullException("behaviorKey");
			if (behaviorType == null) throw new ArgumentNullException("behaviorType");
			if (!typeof(IRegionBehavior).IsAssignableFrom(behaviorType))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "{0} is not a region behavior.", behaviorType.Name), "behaviorType");
			if (!this.registeredBehaviors.ContainsKey(behaviorKey))
				this.registeredBehaviors.Add(behaviorKey, behaviorType);
		}

		/// <summary>Returns whether a behavior type has the key.</summary>
		public bool ContainsKey(string behaviorKey) {
			return this.registeredBehaviors.ContainsKey(behaviorKey);
		}

		/// <summary>Creates the behavior registered under the key.</summary>
		public IRegionBehavior CreateFromKey(string key) {
			Type behaviorType;
			if (!this.registeredBehaviors.TryGetValue(key, out behaviorType))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "No behavior is registered under the key '{0}'.", key), "key");
			return (IRegionBehavior)Activator.CreateInstance(behaviorType);
		}

		/// <summary>Returns an enumerator over the keys.</summary>
		public IEnumerator<string> GetEnumerator() {
			return this.registeredBehaviors.Keys.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}
}
