namespace QuaneniaSoftware.Products.SyntaxEditor.Design.Models {
	using System;

	/// <summary>
	/// The design model of the syntax editor control.
	/// </summary>
	public static class SyntaxEditorModel {

		/// <summary>
		/// Gets or sets the runtime type that this model describes in the designer.
		/// </summary>
		public static Type PlatformType { get; set; }

	}

}
