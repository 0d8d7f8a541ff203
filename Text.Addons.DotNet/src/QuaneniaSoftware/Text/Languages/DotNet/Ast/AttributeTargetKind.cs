namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The targets an attribute section names.
	/// </summary>
	public enum AttributeTargetKind {
		/// <summary>No target is named.</summary>
		None,
		/// <summary>The assembly.</summary>
		Assembly,
		/// <summary>An event.</summary>
		Event,
		/// <summary>A field.</summary>
		Field,
		/// <summary>A method.</summary>
		Method,
		/// <summary>The module.</summary>
		Module,
		/// <summary>A parameter.</summary>
		Parameter,
		/// <summary>A property.</summary>
		Property,
		/// <summary>A return value.</summary>
		Return,
		/// <summary>A type.</summary>
		Type,
	}
}
