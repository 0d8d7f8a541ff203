using System.Resources;

namespace QuaneniaSoftware.Properties {

	/// <summary>
	/// Gives access to the string resources of the validation error categories (Resources.resx).
	/// </summary>
	internal static class Resources {

		private static ResourceManager resourceManager;

		/// <summary>Gets the resource manager of Resources.resx.</summary>
		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Properties.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>Gets the <c>CategoryASTNodes</c> string.</summary>
		internal static string CategoryASTNodes {
			get { return ResourceManager.GetString("CategoryASTNodes"); }
		}

		/// <summary>Gets the <c>CategoryClassificationTypes</c> string.</summary>
		internal static string CategoryClassificationTypes {
			get { return ResourceManager.GetString("CategoryClassificationTypes"); }
		}

		/// <summary>Gets the <c>CategoryCodeGeneration</c> string.</summary>
		internal static string CategoryCodeGeneration {
			get { return ResourceManager.GetString("CategoryCodeGeneration"); }
		}

		/// <summary>Gets the <c>CategoryGeneralProperties</c> string.</summary>
		internal static string CategoryGeneralProperties {
			get { return ResourceManager.GetString("CategoryGeneralProperties"); }
		}

		/// <summary>Gets the <c>CategoryLexer</c> string.</summary>
		internal static string CategoryLexer {
			get { return ResourceManager.GetString("CategoryLexer"); }
		}
	}
}
