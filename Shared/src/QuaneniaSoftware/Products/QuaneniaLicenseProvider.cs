using System;
using System.ComponentModel;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides the licence provider base of the product assemblies.
	/// </summary>
	/// <remarks>
	/// This is a stand-in: no licence key scheme is known, so the provider grants no licence and
	/// <see cref="LicenseManager.Validate(Type, object)"/> refuses, as on a machine without a licence.
	/// </remarks>
	public abstract class QuaneniaLicenseProvider : LicenseProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseProvider"/> class.
		/// </summary>
		protected QuaneniaLicenseProvider() {}

		/// <summary>
		/// Gets the <see cref="AssemblyInfo"/> of the product that this provider licenses.
		/// </summary>
		/// <value>The <see cref="AssemblyInfo"/> of the product, or <c>null</c> if it is not known.</value>
		public abstract AssemblyInfo AssemblyInfo { get; }

		/// <summary>
		/// Ensures that the type of the specified licence token is bound to the specified licence provider,
		/// so that <see cref="LicenseManager"/> cannot validate it without that provider.
		/// </summary>
		/// <param name="token">The licence token.</param>
		/// <param name="providerType">The type of the licence provider that must license the token.</param>
		/// <exception cref="LicenseException">The token's type is not bound to <paramref name="providerType"/>.</exception>
		public static void EnsureLicenseProvider(object token, Type providerType) {
			if (token == null)
				throw new ArgumentNullException("token");
			if (providerType == null)
				throw new ArgumentNullException("providerType");
			if (!typeof(QuaneniaLicenseProvider).IsAssignableFrom(providerType))
				throw new ArgumentException("The type must derive from QuaneniaLicenseProvider.", "providerType");

			Type tokenType = token.GetType();
			LicenseProviderAttribute attribute = (LicenseProviderAttribute)Attribute.GetCustomAttribute(tokenType, typeof(LicenseProviderAttribute), false);
			if ((attribute == null) || (attribute.LicenseProvider != providerType))
				throw new LicenseException(tokenType, token, "The licence token " + tokenType.FullName + " is not bound to its licence provider.");
		}

		/// <summary>
		/// Gets a licence for an instance or type of component.
		/// </summary>
		/// <param name="context">The <see cref="LicenseContext"/> that specifies where the licence can be used.</param>
		/// <param name="type">The type of component to get the licence for.</param>
		/// <param name="instance">The object that requests the licence.</param>
		/// <param name="allowExceptions"><c>true</c> if a <see cref="LicenseException"/> may be thrown when no licence is found.</param>
		/// <returns>Always <c>null</c>: no licence key scheme is known, so no licence is granted.</returns>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			return null;
		}

	}

}
