namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Gives example text for a language.
	/// </summary>
	public interface IExampleTextProvider {

		/// <summary>Gets the example text.</summary>
		string ExampleText { get; }
	}
}
