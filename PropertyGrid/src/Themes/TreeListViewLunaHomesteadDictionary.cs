namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	using System;
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Represents the baml resource dictionary.
	/// </summary>
	public sealed class TreeListViewLunaHomesteadDictionary : TreeListViewCommonDictionary
	{
		#region Static Public Properties

		#region Instance

		private static TreeListViewLunaHomesteadDictionary instance;
		/// <summary>
		/// Gets the dictionary instance.
		/// </summary>
		/// <value>The dictionary instance.</value>
		public static TreeListViewLunaHomesteadDictionary Instance {
			get {
				if (instance == null)
					instance = new TreeListViewLunaHomesteadDictionary();
				return instance;
			}
		}

		#endregion // Instance

		#endregion // Static Public Properties

		#region Public Properties

		#region LocationUri

		/// <summary>
		/// Gets the URI location of the dictionary.
		/// </summary>
		/// <value>The URI location of the dictionary.</value>
		public override Uri LocationUri {
			get {
				return new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, "/{0};component/Themes/Controls-PropertyGrid-TreeListView/Themes/Luna.Homestead/THEME/Theme.baml", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name), UriKind.Relative);
			}
		}

		#endregion // LocationUri

		#region Theme

		/// <summary>
		/// Gets the theme name.
		/// </summary>
		/// <value>The theme name.</value>
		public override string Theme {
			get { return CommonThemeName.WindowsLunaHomestead.ToString(); }
		}

		#endregion // Theme

		#endregion // Public Properties
	}
}
