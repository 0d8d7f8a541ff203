namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	using System;
	using System.Reflection;
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Represents the baml resource dictionary.
	/// </summary>
	public sealed class PropertyGridRoyaleNormalColorDictionary : PropertyGridCommonDictionary
	{
		#region Static Public Properties

		#region Instance

		private static PropertyGridRoyaleNormalColorDictionary instance;
		/// <summary>
		/// Gets the dictionary instance.
		/// </summary>
		/// <value>The dictionary instance.</value>
		public static PropertyGridRoyaleNormalColorDictionary Instance {
			get {
				if (instance == null)
					instance = new PropertyGridRoyaleNormalColorDictionary();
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
				return GetLocationUri(Assembly.GetExecutingAssembly(), @"Themes/Windows/Royale/NormalColor/BAML/Theme.baml");
			}
		}

		#endregion // LocationUri

		#region Theme

		/// <summary>
		/// Gets the theme name.
		/// </summary>
		/// <value>The theme name.</value>
		public override string Theme {
			get { return CommonThemeName.WindowsRoyaleNormalColor.ToString(); }
		}

		#endregion // Theme

		#endregion // Public Properties
	}
}
