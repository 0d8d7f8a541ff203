namespace QuaneniaSoftware.Products.SyntaxEditor {

	/// <summary>
	/// The names of the string resources of the assembly.
	/// </summary>
	public enum SRName {
		ExEditActionCannotRecord,
		ExExtensionMustBeSRExtension,
		ExInvalidCaretWidth,
		ExInvalidStringResourceName,
		ExNoAllTabFilter,
		ExNoStringResource,
		ExOneAllTabFilter,
		ExUnableToRetrieveTextBoundsForOffset,
	}
}
