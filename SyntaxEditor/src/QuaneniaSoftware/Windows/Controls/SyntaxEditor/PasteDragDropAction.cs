namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The steps of a paste or drop that raise the paste event.
	/// </summary>
	public enum PasteDragDropAction {
		Paste,
		PasteComplete,
		DragEnter,
		DragOver,
		DragDrop,
	}
}
