namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// An error found by a parser.
	/// </summary>
	public interface IParseError {

		/// <summary>Gets the level.</summary>
		ParseErrorLevel Level { get; }

		/// <summary>Gets the description.</summary>
		string Description { get; }

		/// <summary>Gets where the error is.</summary>
		TextPositionRange PositionRange { get; }

		/// <summary>Gets the classification type used to mark the error, or <see langword="null"/>.</summary>
		IClassificationType ClassificationType { get; }
	}
}
