namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The kinds of accessors.
	/// </summary>
	public enum AccessorKind {
		/// <summary>A get accessor.</summary>
		Get,
		/// <summary>A set accessor.</summary>
		Set,
		/// <summary>An add accessor.</summary>
		Add,
		/// <summary>A remove accessor.</summary>
		Remove,
		/// <summary>A raise accessor.</summary>
		Raise,
	}
}
