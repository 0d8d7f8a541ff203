// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Modularity {

	/// <summary>
	/// Names a module and its type.
	/// </summary>
	public class ModuleInfo {

		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleInfo"/> class.
		/// </summary>
		/// <param name="name">The module's name.</param>
		/// <param name="type">The module's assembly-qualified type name.</param>
		public ModuleInfo(string name, string type) {
			this.ModuleName = name;
			this.ModuleType = type;
		}

		/// <summary>Gets the module's name.</summary>
		public string ModuleName { get; private set; }

		/// <summary>Gets the module's assembly-qualified type name.</summary>
		public string ModuleType { get; private set; }
	}
}
