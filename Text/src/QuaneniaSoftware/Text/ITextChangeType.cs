namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A kind of text change, such as typing or pasting.
	/// </summary>
	public interface ITextChangeType {

		/// <summary>Gets the key.</summary>
		string Key { get; }

		/// <summary>Gets the description shown in undo lists.</summary>
		string Description { get; }

		/// <summary>Gets whether a change of this type may merge with an earlier change of the same type in the undo history.</summary>
		bool CanMerge { get; }
	}
}
