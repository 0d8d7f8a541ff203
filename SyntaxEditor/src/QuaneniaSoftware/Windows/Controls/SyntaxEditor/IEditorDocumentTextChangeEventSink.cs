namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A language service told by the editor before and after its document's text changes.
	/// </summary>
	public interface IEditorDocumentTextChangeEventSink {

		/// <summary>Called after the text changed.</summary>
		void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);

		/// <summary>Called before the text changes; the change may be cancelled.</summary>
		void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
	}
}
