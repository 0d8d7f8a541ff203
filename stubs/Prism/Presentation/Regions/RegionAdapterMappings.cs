// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Which adapter makes regions out of which control type.
	/// </summary>
	public class RegionAdapterMappings {

		private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

		/// <summary>Maps a control type to an adapter.</summary>
		public void RegisterMapping(Type controlType, IRegionAdapter adapter) {
			if (controlType == null) throw new ArgumentNullException("controlType");
			if (adapter == null) throw new ArgumentNullException("adapter");
			if (this.mappings.ContainsKey(controlType))
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "An adapter is already mapped to {0}.", controlType.Name));
			this.mappings.Add(controlType, adapter);
		}

		/// <summary>Returns the adapter mapped to the type or to its nearest base type.</summary>
		public IRegionAdapter GetMapping(Type controlType) {
			for (Type type = controlType; type != null; type = type.BaseType) {
				IRegionAdapter adapter;
				if (this.mappings.TryGetValue(type, out adapter)) return adapter;
			}
			throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "No region adapter is mapped to {0}.", controlType.Name));
		}
	}
}
