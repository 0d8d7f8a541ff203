/*
 * Supplies one shared resource dictionary for the Royale Normal Color theme of the tree list view,
 * inheriting common dictionary behavior and overriding only its location and theme name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using System.Windows;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes {
	public sealed class TreeListViewRoyaleNormalColorDictionary : TreeListViewCommonDictionary {
		private static TreeListViewRoyaleNormalColorDictionary _Instance;

		public static TreeListViewRoyaleNormalColorDictionary Instance {
			get {
				// The instance is created on the first read and the same one is returned
				// afterward.
				if (_Instance == null)
					_Instance = new TreeListViewRoyaleNormalColorDictionary();
				return _Instance;
			}
		}

		public override Uri LocationUri {
			get {
				return new Uri(string.Format(CultureInfo.InvariantCulture, "", Assembly.GetExecutingAssembly()), UriKind.Relative);
			}
		}

		public override string Theme {
			// The enum member's name becomes the theme string.
			get { return CommonThemeName.WindowsRoyaleNormalColor.ToString(); }
		}
	}
}
