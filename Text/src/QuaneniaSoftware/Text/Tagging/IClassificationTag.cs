namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A tag that says what kind of text its range is.
	/// </summary>
	public interface IClassificationTag : ITag {

		/// <summary>Gets the classification type, or <see langword="null"/>.</summary>
		IClassificationType ClassificationType { get; }
	}
}
