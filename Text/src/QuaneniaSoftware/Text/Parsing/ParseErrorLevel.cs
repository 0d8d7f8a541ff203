namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// How serious a parse error is.
	/// </summary>
	public enum ParseErrorLevel {
		/// <summary>A message only.</summary>
		Info,
		/// <summary>A warning.</summary>
		Warning,
		/// <summary>An error.</summary>
		Error,
		/// <summary>An error that stopped the parse.</summary>
		Fatal,
	}
}
