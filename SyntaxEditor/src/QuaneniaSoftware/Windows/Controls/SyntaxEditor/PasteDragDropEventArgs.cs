using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the routed event raised when text is pasted or dropped; handlers may change the text.
	/// </summary>
	public class PasteDragDropEventArgs : RoutedEventArgs {

		private PasteDragDropAction action;
		private IDataStore dataStore;
		private string text;

		/// <summary>Initializes the data.</summary>
		public PasteDragDropEventArgs(PasteDragDropAction action, IDataStore dataStore, string text) : base(SyntaxEditor.PasteDragDropEvent) {
			this.action = action;
			this.dataStore = dataStore;
			this.text = text;
		}

		/// <summary>Gets the step of the paste or drop.</summary>
		public PasteDragDropAction Action {
			get { return action; }
		}

		/// <summary>Gets the data being pasted or dropped.</summary>
		public IDataStore DataStore {
			get { return dataStore; }
		}

		/// <summary>Gets or sets the text to insert.</summary>
		public string Text {
			get { return text; }
			set { text = value; }
		}
	}
}
