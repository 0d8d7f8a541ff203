namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Makes the content shown in an IntelliPrompt popup.
	/// </summary>
	public interface IContentProvider {

		/// <summary>Returns the content.</summary>
		object GetContent();
	}
}
