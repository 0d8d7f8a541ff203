namespace QuaneniaSoftware.Text.Undo {

	/// <summary>
	/// Whether text changed relative to the document's save point.
	/// </summary>
	public enum SavePointChangeType {
		/// <summary>Not changed since the document was loaded.</summary>
		None,
		/// <summary>Changed, and the change was saved.</summary>
		Saved,
		/// <summary>Changed since the last save.</summary>
		Unsaved,
	}
}
