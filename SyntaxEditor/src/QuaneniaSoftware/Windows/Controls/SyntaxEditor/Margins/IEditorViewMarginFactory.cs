namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// Creates the margins of an editor view.
	/// </summary>
	public interface IEditorViewMarginFactory {

		/// <summary>Returns new margins for a view.</summary>
		IEditorViewMarginCollection CreateMargins(IEditorView view);
	}
}
