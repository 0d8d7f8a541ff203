namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The document a code editor shows: a code document whose text can be loaded and saved as files.
	/// </summary>
	public class EditorDocument : CodeDocument {

		/// <summary>Initializes an empty document.</summary>
		public EditorDocument() {}

		/// <summary>Replaces the text with a file's text, clears the undo history and remembers the file name.</summary>
		public void LoadFile(string path) {
			this.SetText(System.IO.File.ReadAllText(path));
			this.FileName = path;
		}

		/// <summary>Writes the text to a file with the given line terminators and marks the document saved.</summary>
		public void SaveFile(string path, LineTerminator lineTerminator) {
			System.IO.File.WriteAllText(path, this.CurrentSnapshot.GetText(lineTerminator));
			this.FileName = path;
			this.IsModified = false;
		}
	}
}
