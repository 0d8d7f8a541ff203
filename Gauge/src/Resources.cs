using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Provides the string resources of the gauge controls.
	/// </summary>
	public class Resources {

		private static ResourceManager resourceManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="Resources"/> class.
		/// </summary>
		internal Resources() {
		}

		/// <summary>
		/// Gets or sets the culture of the looked-up strings; <see langword="null"/> for the current UI culture.
		/// </summary>
		/// <value>The culture.</value>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture { get; set; }

		/// <summary>
		/// Gets the resource manager of the assembly's string resources.
		/// </summary>
		/// <value>The resource manager.</value>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Windows.Controls.Gauge.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>
		/// Returns the string resource with the specified name.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The string, or <see langword="null"/> if there is none with that name.</returns>
		public static String GetString(String name) {
			return Resources.ResourceManager.GetString(name, Resources.Culture);
		}
	}
}
