using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the event an editor raises after its document was replaced.
	/// </summary>
	public class EditorDocumentChangedEventArgs : EventArgs {

		private IEditorDocument oldValue;
		private IEditorDocument newValue;

		/// <summary>Initializes the data.</summary>
		public EditorDocumentChangedEventArgs(IEditorDocument oldValue, IEditorDocument newValue) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>Gets the document shown before.</summary>
		public IEditorDocument OldValue {
			get { return oldValue; }
		}

		/// <summary>Gets the document shown now.</summary>
		public IEditorDocument NewValue {
			get { return newValue; }
		}
	}
}
