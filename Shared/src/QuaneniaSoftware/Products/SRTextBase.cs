namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides the base of the string resource access of the text framework products and their add-ons,
	/// with custom strings that replace resource strings.
	/// </summary>
	public abstract class SRTextBase : SRBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="SRTextBase"/> class.
		/// </summary>
		protected SRTextBase() {}

	}

}
