namespace QuaneniaSoftware.Products.PropertyGrid
{
	/// <summary>
	/// Contains information about the QuaneniaSoftware.PropertyGrid assembly.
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
		/// Gets the singleton instance of this class.
		/// </summary>
		/// <value>The singleton instance of this class.</value>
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
		/// Gets the supported platform.
		/// </summary>
		/// <value>The supported platform.</value>
		public override AssemblyPlatform Platform {
			get {
				return AssemblyPlatform.Net_WPF;
			}
		}

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <value>The product code.</value>
		/// <remarks>An empty string is returned if the product code cannot be determined.</remarks>
		public sealed override string ProductCode {
			get {
				return "";
			}
		}

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		/// <value>The product ID, or -1 if the ID cannot be determined.</value>
		public sealed override int ProductId {
			get {
				return -1;
			}
		}
	}
}
