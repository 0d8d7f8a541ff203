using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml {

	/// <summary>
	/// Reads the assembly's string resources by <see cref="SRName"/>.
	/// </summary>
	internal static class SR {

		private static ResourceManager resourceManager = new ResourceManager("QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml.Resources", typeof(SR).Assembly);

		/// <summary>Returns the string resource of a name in the current UI culture.</summary>
		public static string GetString(SRName name) {
			return resourceManager.GetString(name.ToString(), CultureInfo.CurrentUICulture);
		}
	}
}
