namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The operations that put text on the clipboard or start a drag.
	/// </summary>
	public enum CutCopyDragAction {
		Cut,
		Copy,
		Drag,
	}
}
