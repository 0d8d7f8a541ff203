namespace QuaneniaSoftware.Text {

	/// <summary>
	/// An object that has a text range.
	/// </summary>
	public interface ITextRangeProvider {

		/// <summary>Gets or sets the range.</summary>
		TextRange TextRange { get; set; }
	}
}
