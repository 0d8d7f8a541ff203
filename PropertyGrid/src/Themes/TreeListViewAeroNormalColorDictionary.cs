namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	using System;
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Represents the baml resource dictionary.
	/// </summary>
	public sealed class TreeListViewAeroNormalColorDictionary : TreeListViewCommonDictionary
	{
		#region Static Public Properties

		#region Instance

		private static TreeListViewAeroNormalColorDictionary instance;
		/// <summary>
		/// Gets the dictionary instance.
		/// </summary>
		/// <value>The dictionary instance.</value>
		public static TreeListViewAeroNormalColorDictionary Instance {
			get {
				if (instance == null)
					instance = new TreeListViewAeroNormalColorDictionary();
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
				return new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, "/{0};component/Themes/Controls-PropertyGrid-TreeListView/Themes/Aero.NormalColor/THEME/Theme.baml", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name), UriKind.Relative);
			}
		}

		#endregion // LocationUri

		#region Theme

		/// <summary>
		/// Gets the theme name.
		/// </summary>
		/// <value>The theme name.</value>
		public override string Theme {
			get { return CommonThemeName.WindowsAeroNormalColor.ToString(); }
		}

		#endregion // Theme

		#endregion // Public Properties
	}
}
