namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The modifiers of types and members.
	/// </summary>
	[System.Flags]
	public enum Modifiers {
		/// <summary>No modifier.</summary>
		None = 0,
		/// <summary>Public.</summary>
		Public = 0x1,
		/// <summary>Private.</summary>
		Private = 0x2,
		/// <summary>Protected: visible to derived types.</summary>
		Family = 0x4,
		/// <summary>Internal: visible in the assembly.</summary>
		Assembly = 0x8,
		/// <summary>The access modifiers.</summary>
		AccessMask = Public | Private | Family | Assembly,
		/// <summary>Static (<c>Shared</c>).</summary>
		Static = 0x10,
		/// <summary>Abstract (<c>MustInherit</c>, <c>MustOverride</c>).</summary>
		Abstract = 0x20,
		/// <summary>Virtual (<c>Overridable</c>).</summary>
		Virtual = 0x40,
		/// <summary>Overrides a base member.</summary>
		Override = 0x80,
		/// <summary>Sealed (<c>NotInheritable</c>, <c>NotOverridable</c>).</summary>
		Sealed = 0x100,
		/// <summary>Read-only.</summary>
		ReadOnly = 0x200,
		/// <summary>Hides a base member (<c>Shadows</c>).</summary>
		New = 0x400,
		/// <summary>Implemented outside.</summary>
		Extern = 0x800,
		/// <summary>Partial.</summary>
		Partial = 0x1000,
		/// <summary>Unsafe.</summary>
		Unsafe = 0x2000,
		/// <summary>Volatile.</summary>
		Volatile = 0x4000,
		/// <summary>Constant.</summary>
		Const = 0x8000,
	}
}
