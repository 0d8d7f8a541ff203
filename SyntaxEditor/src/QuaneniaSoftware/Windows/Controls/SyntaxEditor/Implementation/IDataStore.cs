namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Data in several formats, as the clipboard holds it.
	/// </summary>
	public interface IDataStore {

		/// <summary>Returns the data of a format, or <see langword="null"/>.</summary>
		object GetData(string format);

		/// <summary>Returns whether data of a format is present.</summary>
		bool GetDataPresent(string format);

		/// <summary>Stores data of a format; <paramref name="autoConvert"/> lets readers convert it to related formats.</summary>
		void SetData(string format, object data, bool autoConvert);
	}
}
