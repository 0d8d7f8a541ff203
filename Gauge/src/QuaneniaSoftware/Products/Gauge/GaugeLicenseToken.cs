using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.Gauge
{
	/// <summary>
	/// Provides a license token that uniquely identifies the QuaneniaSoftware.Gauge product.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class GaugeLicenseToken : QuaneniaLicenseToken
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GaugeLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The owning component.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")] // It is assumed the base method is safe to call
		public GaugeLicenseToken(Object owner)
			: base(owner)
		{
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			this.License = LicenseManager.Validate(typeof(GaugeLicenseToken), this) as QuaneniaLicense;
		}
	}
}
