namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides identification information for a product assembly.
	/// </summary>
	public abstract class AssemblyInfo {

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		protected AssemblyInfo() {}

		/// <summary>
		/// Gets the license type.
		/// </summary>
		/// <value>The license type.</value>
		public abstract AssemblyLicenseType LicenseType { get; }

		/// <summary>
		/// Gets the supported platform.
		/// </summary>
		/// <value>The supported platform.</value>
		public abstract AssemblyPlatform Platform { get; }

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <value>The product code, or an empty string if it cannot be determined.</value>
		public abstract string ProductCode { get; }

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		/// <value>The product ID, or -1 if the ID cannot be determined.</value>
		public abstract int ProductId { get; }

	}

}
