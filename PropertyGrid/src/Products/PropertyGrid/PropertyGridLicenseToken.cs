using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.PropertyGrid
{
	/// <summary>
	/// Provides a license token that uniquely identifies the QuaneniaSoftware.PropertyGrid product.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class PropertyGridLicenseToken : QuaneniaLicenseToken
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridLicenseToken"/> class.
		/// </summary>
		public PropertyGridLicenseToken()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The owning component.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")] // It is assumed the base method is safe to call
		public PropertyGridLicenseToken(Object owner)
			: base(owner)
		{
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			this.License = LicenseManager.Validate(typeof(PropertyGridLicenseToken), this) as QuaneniaLicense;
		}
	}
}
