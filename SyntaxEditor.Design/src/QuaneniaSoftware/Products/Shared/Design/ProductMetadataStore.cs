namespace QuaneniaSoftware.Products.Shared.Design {

	/// <summary>
	/// The designer metadata store shared by the products.
	/// </summary>
	public static class ProductMetadataStore {

		/// <summary>
		/// Binds the shared design code to the shared platform assembly.
		/// </summary>
		public static void RegisterPlatformTypes() {
			SharedPlatformAdapter.PlatformAssembly = typeof(QuaneniaSoftware.Windows.Controls.PanelBase).Assembly;
		}

	}

}
