namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The kinds of type member declarations.
	/// </summary>
	public enum TypeMemberDeclarationKind {
		/// <summary>A constructor or destructor.</summary>
		Constructor,
		/// <summary>A member of an enumeration.</summary>
		EnumerationMember,
		/// <summary>An event.</summary>
		Event,
		/// <summary>A field or constant.</summary>
		Field,
		/// <summary>An event of an interface.</summary>
		InterfaceEvent,
		/// <summary>A method of an interface.</summary>
		InterfaceMethod,
		/// <summary>A property of an interface.</summary>
		InterfaceProperty,
		/// <summary>A method.</summary>
		Method,
		/// <summary>An operator.</summary>
		Operator,
		/// <summary>A property or indexer.</summary>
		Property,
	}
}
