namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The kinds of type declarations.
	/// </summary>
	public enum TypeDeclarationKind {
		/// <summary>A class.</summary>
		Class,
		/// <summary>A delegate.</summary>
		Delegate,
		/// <summary>An enumeration.</summary>
		Enumeration,
		/// <summary>An interface.</summary>
		Interface,
		/// <summary>A structure.</summary>
		Structure,
	}
}
