using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Provides the design-time strings of the EBNF text of tree constructions.
	/// </summary>
	internal static class DesignResources {

		private static ResourceManager resourceManager;

		/// <summary>Returns the string with the name.</summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The string, or an empty string when there is none.</returns>
		public static string GetString(string name) {
			if (resourceManager == null)
				resourceManager = new ResourceManager(typeof(DesignResources).FullName, typeof(DesignResources).Assembly);
			return resourceManager.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty;
		}
	}
}
