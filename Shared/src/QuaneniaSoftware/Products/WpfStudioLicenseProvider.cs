using System;
using System.Reflection;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides the licence provider of a product assembly, identified by its <see cref="Products.AssemblyInfo"/> type.
	/// </summary>
	/// <typeparam name="T">The <see cref="Products.AssemblyInfo"/> type of the product assembly.</typeparam>
	/// <remarks>
	/// Like its base class, this provider grants no licence.
	/// </remarks>
	public class WpfStudioLicenseProvider<T> : QuaneniaLicenseProvider where T : AssemblyInfo {

		/// <summary>
		/// Initializes a new instance of the <see cref="WpfStudioLicenseProvider{T}"/> class.
		/// </summary>
		public WpfStudioLicenseProvider() {}

		/// <summary>
		/// Gets the <see cref="Products.AssemblyInfo"/> of the product that this provider licenses.
		/// </summary>
		/// <value>The singleton that the public static <c>Instance</c> property of <typeparamref name="T"/> returns, or <c>null</c>.</value>
		public override AssemblyInfo AssemblyInfo {
			get {
				PropertyInfo property = typeof(T).GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
				if ((property == null) || !typeof(T).IsAssignableFrom(property.PropertyType))
					return null;
				return (T)property.GetValue(null, null);
			}
		}

	}

}
