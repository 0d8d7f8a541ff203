// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Modularity {

	/// <summary>
	/// A part of the application that sets itself up when the modules are initialized.
	/// </summary>
	public interface IModule {

		/// <summary>Sets the module up.</summary>
		void Initialize();
	}
}
