using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.BarCode
{
	/// <summary>
	/// Provides a license token that uniquely identifies the QuaneniaSoftware.BarCode product.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class BarCodeLicenseToken : QuaneniaLicenseToken
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BarCodeLicenseToken"/> class.
		/// </summary>
		public BarCodeLicenseToken()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BarCodeLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The owning component.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")] // It is assumed the base method is safe to call
		public BarCodeLicenseToken(Object owner)
			: base(owner)
		{
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			this.License = LicenseManager.Validate(typeof(BarCodeLicenseToken), this) as QuaneniaLicense;
		}
	}
}
