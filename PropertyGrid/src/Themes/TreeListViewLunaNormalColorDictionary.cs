/*
 * Supplies one shared resource dictionary for the Luna Normal Color theme of the tree list view,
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
	public sealed class TreeListViewLunaNormalColorDictionary : TreeListViewCommonDictionary {
		private static TreeListViewLunaNormalColorDictionary _Instance;

		public static TreeListViewLunaNormalColorDictionary Instance {
			get {
				// The instance is created on the first read and the same one is returned
				// afterward.
				if (_Instance == null)
					_Instance = new TreeListViewLunaNormalColorDictionary();
				return _Instance;
			}
		}

		public override Uri LocationUri {
			get {
				// A new relative Uri object is built on every read.
				return new Uri(string.Format(CultureInfo.InvariantCulture, "", Assembly.GetExecutingAssembly()), UriKind.Relative);
			}
		}

		public override string Theme {
			get { return CommonThemeName.WindowsLunaNormalColor.ToString(); }
		}
	}
}
