using System;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Provides the base of a resource dictionary that holds the styles of a group of controls for one theme.
	/// </summary>
	/// <remarks>
	/// A derived dictionary names its group, its theme and the location of its compiled resources.
	/// </remarks>
	public abstract class ThemedResourceDictionary : ResourceDictionary {

		/// <summary>
		/// Initializes a new instance of the <see cref="ThemedResourceDictionary"/> class.
		/// </summary>
		protected ThemedResourceDictionary() {}

		/// <summary>
		/// Returns the relative pack URI of a resource within an assembly: <c>/AssemblyName;component/path</c>.
		/// </summary>
		/// <param name="assembly">The assembly that holds the resource.</param>
		/// <param name="path">The path of the resource within the assembly, such as <c>Themes/Generic.xaml</c>.</param>
		/// <returns>The relative URI of the resource.</returns>
		protected static Uri GetLocationUri(Assembly assembly, string path) {
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			if (path == null)
				throw new ArgumentNullException("path");

			return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/{1}", assembly.GetName().Name, path.TrimStart('/')), UriKind.Relative);
		}

		/// <summary>
		/// Gets the name of the group of controls that the dictionary styles.
		/// </summary>
		/// <value>The group name.</value>
		public abstract string Group { get; }

		/// <summary>
		/// Gets the URI of the compiled resources of the dictionary, relative to the application.
		/// </summary>
		/// <value>The URI of the compiled resources of the dictionary.</value>
		public abstract Uri LocationUri { get; }

		/// <summary>
		/// Gets the name of the theme that the dictionary styles, such as a <see cref="CommonThemeName"/> name.
		/// </summary>
		/// <value>The theme name.</value>
		public abstract string Theme { get; }

	}

}
