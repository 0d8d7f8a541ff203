using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the routed event raised when text is cut, copied or dragged; handlers may add data.
	/// </summary>
	public class CutCopyDragEventArgs : RoutedEventArgs {

		private CutCopyDragAction action;
		private IDataStore dataStore;

		/// <summary>Initializes the data.</summary>
		public CutCopyDragEventArgs(CutCopyDragAction action, IDataStore dataStore) : base(SyntaxEditor.CutCopyDragEvent) {
			this.action = action;
			this.dataStore = dataStore;
		}

		/// <summary>Gets the operation.</summary>
		public CutCopyDragAction Action {
			get { return action; }
		}

		/// <summary>Gets the data put on the clipboard.</summary>
		public IDataStore DataStore {
			get { return dataStore; }
		}
	}
}
