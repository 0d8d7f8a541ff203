namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Holds the separators of the EBNF text of tree constructions.
	/// </summary>
	internal static class Consts {

		/// <summary>Opens the children of a constructed node.</summary>
		public const string TCCreateBegin = "(";

		/// <summary>Closes the children of a constructed node.</summary>
		public const string TCCreateEnd = ")";

		/// <summary>Separates two children.</summary>
		public const string TCChild = ", ";
	}
}
