using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the event an editor raises after its document's text changed.
	/// </summary>
	public class EditorSnapshotChangedEventArgs : TextSnapshotChangedEventArgs {

		/// <summary>Initializes the data from the document's event data.</summary>
		public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs e) : base(e.OldSnapshot, e.NewSnapshot, e.TextChange) {}
	}
}
