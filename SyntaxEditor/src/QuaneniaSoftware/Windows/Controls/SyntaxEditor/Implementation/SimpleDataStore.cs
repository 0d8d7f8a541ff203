/*
 * Keeps one value per format in a case-sensitive dictionary, along with the set of formats stored
 * with auto-conversion. Reads look up the exact format first. Text and UnicodeText fall back to
 * each other only when the other one was set with auto-conversion. ToDataObject passes the values
 * and their conversion flags to a WPF DataObject.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// An <see cref="IDataStore"/> that holds its data in memory.
	/// </summary>
	public class SimpleDataStore : IDataStore {

		private Dictionary<string, object> data = new Dictionary<string, object>(StringComparer.Ordinal);
		private HashSet<string> convertibleFormats = new HashSet<string>(StringComparer.Ordinal);

		public object GetData(string format) {
			if (format == null)
				throw new ArgumentNullException("format");
			object value;
			// An exact match wins, even over a converted value from the other text format.
			if (data.TryGetValue(format, out value))
				return value;
			// Text formats set with auto-conversion stand for each other
			if ((format == DataFormats.Text) && convertibleFormats.Contains(DataFormats.UnicodeText) && data.TryGetValue(DataFormats.UnicodeText, out value))
				return value;
			if ((format == DataFormats.UnicodeText) && convertibleFormats.Contains(DataFormats.Text) && data.TryGetValue(DataFormats.Text, out value))
				return value;
			return null;
		}

		public bool GetDataPresent(string format) {
			// A format stored with a null value counts as absent.
			return this.GetData(format) != null;
		}

		public void SetData(string format, object value, bool autoConvert) {
			if (format == null)
				throw new ArgumentNullException("format");
			// Setting a format again replaces both its value and its conversion flag.
			data[format] = value;
			if (autoConvert)
				convertibleFormats.Add(format);
			else
				convertibleFormats.Remove(format);
		}

		/// <summary>Copies the data into a WPF data object.</summary>
		internal DataObject ToDataObject() {
			DataObject dataObject = new DataObject();
			foreach (KeyValuePair<string, object> pair in data) {
				// Null values stay stored here but are left out of the DataObject, matching
				// GetDataPresent treating them as absent.
				if (pair.Value != null)
					dataObject.SetData(pair.Key, pair.Value, convertibleFormats.Contains(pair.Key));
			}
			return dataObject;
		}
	}
}
