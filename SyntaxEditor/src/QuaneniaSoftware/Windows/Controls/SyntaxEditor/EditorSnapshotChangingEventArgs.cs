using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the event an editor raises before its document's text changes; the change may be cancelled.
	/// </summary>
	public class EditorSnapshotChangingEventArgs : TextSnapshotChangingEventArgs {

		/// <summary>Initializes the data for a change.</summary>
		public EditorSnapshotChangingEventArgs(ITextChange change) : base(change) {}
	}
}
