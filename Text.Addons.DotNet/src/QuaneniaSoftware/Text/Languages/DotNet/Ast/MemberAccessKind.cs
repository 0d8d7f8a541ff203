namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The kinds of member access.
	/// </summary>
	public enum MemberAccessKind {
		/// <summary>A member of the target expression.</summary>
		Default,
		/// <summary>A name in the global namespace.</summary>
		Global,
	}
}
