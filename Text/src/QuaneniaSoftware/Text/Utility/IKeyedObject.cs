namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// An object identified by a string key.
	/// </summary>
	public interface IKeyedObject {

		/// <summary>Gets the key.</summary>
		string Key { get; }
	}
}
