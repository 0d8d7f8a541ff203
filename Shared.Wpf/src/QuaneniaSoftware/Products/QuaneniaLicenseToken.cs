using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides the base of the licence token of a product: the object that a product's control creates to have its licence validated.
	/// </summary>
	/// <remarks>
	/// A derived token validates itself in its constructor through <see cref="LicenseManager.Validate(Type, object)"/>
	/// and stores the result in <see cref="License"/>.
	/// </remarks>
	public abstract class QuaneniaLicenseToken : IDisposable {

		private bool			isDisposed;
		private QuaneniaLicense	license;
		private object			owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The object that owns the token, or <c>null</c>.</param>
		protected QuaneniaLicenseToken(object owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Releases the licence that the token holds.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the licence that the token holds.
		/// </summary>
		/// <param name="disposing">Whether the method is called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing) {
			if (disposing && (license != null)) {
				license.Dispose();
				license = null;
			}
			isDisposed = true;
		}

		/// <summary>
		/// Returns the licence provider that the token's type is bound to through its <see cref="LicenseProviderAttribute"/>.
		/// </summary>
		/// <returns>The licence provider, or <c>null</c> if the type has none.</returns>
		private QuaneniaLicenseProvider GetLicenseProvider() {
			LicenseProviderAttribute attribute = (LicenseProviderAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(LicenseProviderAttribute), false);
			if ((attribute == null) || (attribute.LicenseProvider == null) || !typeof(QuaneniaLicenseProvider).IsAssignableFrom(attribute.LicenseProvider))
				return null;
			return (QuaneniaLicenseProvider)Activator.CreateInstance(attribute.LicenseProvider);
		}

		/// <summary>
		/// Gets whether the token has been disposed.
		/// </summary>
		/// <value><c>true</c> if the token has been disposed; otherwise, <c>false</c>.</value>
		public bool IsDisposed {
			get { return isDisposed; }
		}

		/// <summary>
		/// Gets whether the product needs no licence: the token's type is not bound to a licence provider.
		/// </summary>
		/// <value><c>true</c> if the product needs no licence; otherwise, <c>false</c>.</value>
		public bool IsUnlicensedProduct {
			get { return (Attribute.GetCustomAttribute(this.GetType(), typeof(LicenseProviderAttribute), false) == null); }
		}

		/// <summary>
		/// Gets whether the token holds a licence that has not been released.
		/// </summary>
		/// <value><c>true</c> if the token holds a valid licence; otherwise, <c>false</c>.</value>
		public bool IsValid {
			get { return !isDisposed && (license != null) && !license.IsDisposed; }
		}

		/// <summary>
		/// Gets or sets the licence that was granted to the token.
		/// </summary>
		/// <value>The licence, or <c>null</c> if none was granted.</value>
		public QuaneniaLicense License {
			get { return license; }
			protected set { license = value; }
		}

		/// <summary>
		/// Gets the object that owns the token.
		/// </summary>
		/// <value>The object that owns the token, or <c>null</c>.</value>
		public object Owner {
			get { return owner; }
		}

		/// <summary>
		/// Shows a window with the product's name, version, identification and licence state.
		/// </summary>
		public void ShowAboutWindow() {
			AssemblyName assemblyName = this.GetType().Assembly.GetName();
			StringBuilder text = new StringBuilder();
			text.AppendLine(String.Format(CultureInfo.CurrentCulture, "{0} {1}", assemblyName.Name, assemblyName.Version));

			QuaneniaLicenseProvider provider = this.GetLicenseProvider();
			AssemblyInfo assemblyInfo = (license != null ? license.AssemblyInfo : (provider != null ? provider.AssemblyInfo : null));
			if (assemblyInfo != null) {
				text.AppendLine(String.Format(CultureInfo.CurrentCulture, "Product: {0} (ID {1})", assemblyInfo.ProductCode, assemblyInfo.ProductId));
				text.AppendLine(String.Format(CultureInfo.CurrentCulture, "Platform: {0}", assemblyInfo.Platform));
				text.AppendLine(String.Format(CultureInfo.CurrentCulture, "Licence type: {0}", assemblyInfo.LicenseType));
			}
			text.AppendLine();
			if (this.IsValid)
				text.Append(String.Format(CultureInfo.CurrentCulture, "Licence key: {0}", license.LicenseKey));
			else if (this.IsUnlicensedProduct)
				text.Append("This product needs no licence.");
			else
				text.Append("No valid product licence was found.");

			MessageBox.Show(text.ToString(), "About " + assemblyName.Name, MessageBoxButton.OK, MessageBoxImage.Information);
		}

	}

}
