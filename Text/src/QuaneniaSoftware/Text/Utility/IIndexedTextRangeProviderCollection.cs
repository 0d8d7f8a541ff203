namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// An indexed list of text range providers, sorted by offset.
	/// </summary>
	public interface IIndexedTextRangeProviderCollection {

		/// <summary>Returns the number of items.</summary>
		int GetCount();

		/// <summary>Returns an item by index.</summary>
		ITextRangeProvider GetItem(int index);
	}
}
