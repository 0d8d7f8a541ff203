namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The document a code editor shows: a code document.
	/// </summary>
	public class EditorDocument : CodeDocument {

		/// <summary>Initializes an empty document.</summary>
		public EditorDocument() {}
	}
}
