namespace QuaneniaSoftware.Text {

	/// <summary>
	/// One deletion and/or insertion of a text change, with offsets in the text as it is when the operation runs.
	/// </summary>
	public interface ITextChangeOperation {

		/// <summary>Gets the offset where text is deleted and inserted.</summary>
		int StartOffset { get; }

		/// <summary>Gets the number of characters deleted.</summary>
		int DeletionLength { get; }

		/// <summary>Gets the text deleted (set when the change is applied).</summary>
		string DeletedText { get; }

		/// <summary>Gets the number of characters inserted.</summary>
		int InsertionLength { get; }

		/// <summary>Gets the text inserted.</summary>
		string InsertedText { get; }
	}
}
