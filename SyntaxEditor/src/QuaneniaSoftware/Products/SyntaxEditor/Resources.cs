using System.Resources;

namespace QuaneniaSoftware.Products.SyntaxEditor {

	/// <summary>
	/// Gives access to the assembly's string resources (Resources.resx).
	/// </summary>
	internal static class Resources {

		private static ResourceManager resourceManager;

		/// <summary>Gets the resource manager of Resources.resx.</summary>
		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Products.SyntaxEditor.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}
	}
}
