#define CODE_ANALYSIS
using QuaneniaSoftware.Products;
using System.ComponentModel;

#nullable disable

namespace QuaneniaSoftware.Products.SyntaxEditor
{
	/// <summary>
	/// Provides a <see cref="LicenseToken"/> for the QuaneniaSoftware.SyntaxEditor assembly.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class SyntaxEditorLicenseToken : QuaneniaLicenseToken
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLicenseToken"/> class.
		/// </summary>
		public SyntaxEditorLicenseToken() : this(null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="LicenseToken"/> owner.</param>
		public SyntaxEditorLicenseToken(object owner) : base(owner) {
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			License = LicenseManager.Validate(typeof(SyntaxEditorLicenseToken), this) as QuaneniaLicense;
		}
	}
}
