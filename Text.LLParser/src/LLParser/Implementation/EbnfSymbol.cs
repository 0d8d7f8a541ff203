namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for the terms that refer to a symbol.
	/// </summary>
	public abstract class EbnfSymbol : EbnfTerm {

		/// <summary>Gets the symbol.</summary>
		public abstract Symbol Symbol { get; }
	}
}
