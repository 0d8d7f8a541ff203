using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Reads and writes the system clipboard through <see cref="IDataStore"/> objects.
	/// </summary>
	public static class ClipboardAccessor {

		/// <summary>Creates an empty store to fill and hand to <see cref="EndBatch"/>.</summary>
		public static IDataStore CreateDataStore() {
			return new SimpleDataStore();
		}

		/// <summary>Puts a filled store on the clipboard.</summary>
		public static void EndBatch(IDataStore dataStore) {
			if (dataStore == null)
				throw new ArgumentNullException("dataStore");
			SimpleDataStore simpleStore = dataStore as SimpleDataStore;
			if (simpleStore != null)
				Clipboard.SetDataObject(simpleStore.ToDataObject(), true);
			else {
				DataStoreAdapter adapter = dataStore as DataStoreAdapter;
				if (adapter != null)
					Clipboard.SetDataObject(adapter.DataObject, true);
			}
		}

		/// <summary>Returns the clipboard's data, or <see langword="null"/> when the clipboard cannot be read.</summary>
		public static IDataStore GetClipboardData() {
			try {
				IDataObject dataObject = Clipboard.GetDataObject();
				return (dataObject != null ? new DataStoreAdapter(dataObject) : null);
			}
			catch (System.Runtime.InteropServices.ExternalException) {
				return null;
			}
		}

		/// <summary>Returns the clipboard's data to paste, or <see langword="null"/>.</summary>
		public static IDataStore GetCurrentDataStore() {
			return GetClipboardData();
		}

		/// <summary>
		/// An <see cref="IDataStore"/> over a WPF data object.
		/// </summary>
		private sealed class DataStoreAdapter : IDataStore {

			private IDataObject dataObject;

			internal DataStoreAdapter(IDataObject dataObject) {
				this.dataObject = dataObject;
			}

			internal IDataObject DataObject {
				get { return dataObject; }
			}

			public object GetData(string format) {
				return dataObject.GetDataPresent(format) ? dataObject.GetData(format) : null;
			}

			public bool GetDataPresent(string format) {
				return dataObject.GetDataPresent(format);
			}

			public void SetData(string format, object data, bool autoConvert) {
				dataObject.SetData(format, data, autoConvert);
			}
		}
	}
}
