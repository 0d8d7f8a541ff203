// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Modularity {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The modules of the application, in load order.
	/// </summary>
	public class ModuleCatalog : IModuleCatalog {

		private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

		/// <summary>Gets the modules.</summary>
		public IEnumerable<ModuleInfo> Modules {
			get { return this.modules; }
		}

		/// <summary>Adds a module.</summary>
		public void AddModule(ModuleInfo moduleInfo) {
			if (moduleInfo == null) throw new ArgumentNullException("moduleInfo");
			this.modules.Add(moduleInfo);
		}

		/// <summary>Adds the module of the given type, named after it.</summary>
		public ModuleCatalog AddModule(Type moduleType) {
			if (moduleType == null) throw new ArgumentNullException("moduleType");
			this.AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName));
			return this;
		}
	}
}
