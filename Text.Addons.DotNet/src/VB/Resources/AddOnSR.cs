using System.Resources;

namespace QuaneniaSoftware.Text.Languages.VB.Resources {

	/// <summary>
	/// Provides the strings of the VB add-on, read from its resources.
	/// </summary>
	public static class AddOnSR {

		private static ResourceManager resourceManager;

		private static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager(typeof(AddOnSR).FullName, typeof(AddOnSR).Assembly);
				return resourceManager;
			}
		}

		/// <summary>Gets the example VB text.</summary>
		public static string VBExampleText {
			get { return ResourceManager.GetString("VBExampleText"); }
		}
	}
}
