namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The modifiers of a parameter.
	/// </summary>
	[System.Flags]
	public enum ParameterModifiers {
		/// <summary>No modifier.</summary>
		None = 0,
		/// <summary>Passed by reference (<c>ref</c>, <c>ByRef</c>).</summary>
		Ref = 0x1,
		/// <summary>An output parameter.</summary>
		Out = 0x2,
		/// <summary>A parameter array (<c>params</c>, <c>ParamArray</c>).</summary>
		ParameterArray = 0x4,
		/// <summary>The extended instance of an extension method (<c>this</c>).</summary>
		Extension = 0x8,
		/// <summary>An optional parameter.</summary>
		Optional = 0x10,
	}
}
