namespace QuaneniaSoftware.Products.Shared.Design {
	using System.Reflection;
	using Microsoft.Windows.Design.Metadata;
	using QuaneniaSoftware.Products.Windows.Design;

	/// <summary>
	/// Registers the designer metadata of the shared platform assembly that every product builds on.
	/// </summary>
	public static class SharedPlatformAdapter {

		/// <summary>
		/// Gets or sets the shared platform assembly (assigned by <see cref="ProductMetadataStore.RegisterPlatformTypes"/>).
		/// </summary>
		public static Assembly PlatformAssembly { get; set; }

		/// <summary>
		/// Registers the shared metadata: the shared assembly has no toolbox items, so its public elements are kept out of the toolbox.
		/// </summary>
		/// <param name="builder">The builder that receives the attributes.</param>
		public static void Register(AttributeTableBuilder builder) {
			builder.RegisterAssemblyMetadata(PlatformAssembly, new System.Type[0]);
		}

	}

}
