namespace QuaneniaSoftware.Products.SyntaxEditor.Design.Models {
	using System;

	/// <summary>
	/// The design model of the navigable symbol selector.
	/// </summary>
	public static class NavigableSymbolSelectorModel {

		/// <summary>
		/// Gets or sets the runtime type that this model describes in the designer.
		/// </summary>
		public static Type PlatformType { get; set; }

	}

}
