namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A captured selection that can be restored after the text changes.
	/// </summary>
	public interface IEditorViewSelectionState {

		/// <summary>Restores the selection, translated to the view's current snapshot.</summary>
		void Restore();
	}
}
