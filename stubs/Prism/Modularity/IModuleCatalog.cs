// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Modularity {
	using System.Collections.Generic;

	/// <summary>
	/// The modules of the application, in load order.
	/// </summary>
	public interface IModuleCatalog {

		/// <summary>Gets the modules.</summary>
		IEnumerable<ModuleInfo> Modules { get; }

		/// <summary>Adds a module.</summary>
		void AddModule(ModuleInfo moduleInfo);
	}
}
