using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	/// <summary>
	/// Makes the theme resources of this assembly available to the application, for hosts where the
	/// theme dictionary of a control assembly is not found on its own (such as a browser-hosted application).
	/// </summary>
	public class PropertyGridAssemblyThemedResourceDictionaryRegistrar
	{
		/// <summary>
		/// The path of the generic theme dictionary in this assembly.
		/// </summary>
		private const string GenericThemePath = "Themes/generic.xaml";

		/// <summary>
		/// Merges the generic theme dictionary of this assembly into the resources of the current application, once.
		/// </summary>
		public void Register() {
			Application application = Application.Current;
			if (application == null)
				return;

			Uri source = new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, "/{0};component/{1}",
				typeof(PropertyGridAssemblyThemedResourceDictionaryRegistrar).Assembly.GetName().Name, GenericThemePath), UriKind.Relative);

			foreach (ResourceDictionary dictionary in application.Resources.MergedDictionaries) {
				if (dictionary.Source == source)
					return;
			}

			application.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = source });
		}
	}
}
