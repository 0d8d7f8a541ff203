namespace QuaneniaSoftware.Products.SyntaxEditor.Design.Models {
	using System;

	/// <summary>
	/// The design model of the editor document.
	/// </summary>
	public static class EditorDocumentModel {

		/// <summary>
		/// Gets or sets the runtime type that this model describes in the designer.
		/// </summary>
		public static Type PlatformType { get; set; }

	}

}
