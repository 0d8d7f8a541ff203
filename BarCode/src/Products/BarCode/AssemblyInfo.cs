namespace QuaneniaSoftware.Products.BarCode
{
	/// <summary>
	/// Provides identification information for the QuaneniaSoftware.BarCode assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo
	{
		// Singleton support
		private static AssemblyInfo instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		private AssemblyInfo() : base() {}

		/// <summary>
		/// Gets the singleton instance of the AssemblyInfo.
		/// </summary>
		/// <value>The singleton instance.</value>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		/// <summary>
		/// Gets the license type.
		/// </summary>
		/// <value>The license type.</value>
		public override AssemblyLicenseType LicenseType {
			get {
				return AssemblyLicenseType.Distributable;
			}
		}

		/// <summary>
		/// Gets the platform.
		/// </summary>
		/// <value>The platform.</value>
		public override AssemblyPlatform Platform {
			get {
				return AssemblyPlatform.Net_WPF;
			}
		}

		/// <summary>
		/// Gets the code of the product.
		/// </summary>
		/// <value>The product code, or an empty string as it cannot be determined.</value>
		public sealed override string ProductCode {
			get {
				return "";
			}
		}

		/// <summary>
		/// Gets the unique identifier of the product.
		/// </summary>
		/// <value>The product identifier, or -1 as it cannot be determined.</value>
		public sealed override int ProductId {
			get {
				return -1;
			}
		}
	}
}
