using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Provides the base of a product's string resource access, with custom strings that replace resource strings.
	/// </summary>
	public abstract class SRBase {

		private Dictionary<string, string>	customStrings = new Dictionary<string, string>();
		private object						syncRoot = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="SRBase"/> class.
		/// </summary>
		protected SRBase() {}

		/// <summary>
		/// Gets the <see cref="ResourceManager"/> that holds the product's string resources.
		/// </summary>
		/// <value>The <see cref="ResourceManager"/> that holds the product's string resources.</value>
		public abstract ResourceManager ResourceManager { get; }

		/// <summary>
		/// Removes all custom strings.
		/// </summary>
		protected void ClearCustomStringsCore() {
			lock (syncRoot)
				customStrings.Clear();
		}

		/// <summary>
		/// Returns whether the specified custom string exists.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns><c>true</c> if a custom string with the name exists; otherwise, <c>false</c>.</returns>
		protected bool ContainsCustomStringCore(string name) {
			if (name == null)
				throw new ArgumentNullException("name");

			lock (syncRoot)
				return customStrings.ContainsKey(name);
		}

		/// <summary>
		/// Returns the specified custom string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The custom string, or an empty string if there is no custom string with the name.</returns>
		protected string GetCustomStringCore(string name) {
			if (name == null)
				throw new ArgumentNullException("name");

			string value;
			lock (syncRoot) {
				if (customStrings.TryGetValue(name, out value))
					return value;
			}
			return String.Empty;
		}

		/// <summary>
		/// Returns the specified string: the custom string if one is set, otherwise the resource string,
		/// formatted with the arguments if there are any.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <param name="args">The format arguments, or <c>null</c>.</param>
		/// <returns>The string, or an empty string if neither a custom string nor a resource has the name.</returns>
		protected string GetStringCore(string name, object[] args) {
			if (name == null)
				throw new ArgumentNullException("name");

			string text;
			bool isCustom;
			lock (syncRoot)
				isCustom = customStrings.TryGetValue(name, out text);
			if (!isCustom) {
				ResourceManager resourceManager = this.ResourceManager;
				try {
					text = (resourceManager != null ? resourceManager.GetString(name, CultureInfo.CurrentUICulture) : null);
				}
				catch (MissingManifestResourceException) {
					// A resource set whose name is hidden can't be found: the lookup stays empty
					text = null;
				}
			}
			if (text == null)
				return String.Empty;

			if ((args != null) && (args.Length > 0))
				return String.Format(CultureInfo.CurrentCulture, text, args);
			return text;
		}

		/// <summary>
		/// Removes the specified custom string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		protected void RemoveCustomStringCore(string name) {
			if (name == null)
				throw new ArgumentNullException("name");

			lock (syncRoot)
				customStrings.Remove(name);
		}

		/// <summary>
		/// Sets the specified custom string, which replaces the resource string of the same name.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <param name="value">The custom string.</param>
		protected void SetCustomStringCore(string name, string value) {
			if (name == null)
				throw new ArgumentNullException("name");

			lock (syncRoot)
				customStrings[name] = value;
		}

	}

}
