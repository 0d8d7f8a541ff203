namespace QuaneniaSoftware.Products.Docking.Interop.Prism
{
	using System.Resources;

	/// <summary>
	/// Represents an exception through which an error message can be retrieved from resources.
	/// </summary>
 
	public sealed class SR : SRBase 
	{
		// Implement singleton pattern
		private static volatile SR instance;
		private SR()
			: base()
		{
		}

		private static SR Instance
		{
			get
			{
				if (instance == null)
					instance = new SR();
				return instance;
			}
		}
		
		/// <summary>
		/// Gets the resource manager for the resources referenced in this base class.
		/// </summary>
		/// <value>A <see cref="ResourceManager"/> instance.</value>
		public override ResourceManager ResourceManager
		{
			get { return Resources.ResourceManager; }
		}

		/// <summary>
		/// Removes all user-defined strings.
		/// </summary>
		public static void ClearCustomStrings()
		{
			Instance.ClearCustomStringsCore();
		}

		/// <summary>
		/// Returns whether or not a user-defined string is defined for the specified name.
		/// </summary>
		/// <param name="name">The name of the user-defined string.</param>
		/// <returns>
		/// <b>true</b> if a user-defined string exists for the specified name; otherwise, <b>false</b>.
		/// </returns>
		public static bool ContainsCustomString(string name)
		{
			return Instance.ContainsCustomStringCore(name);
		}
		
		/// <summary>
		/// Returns a user-defined string for the specified name.
		/// </summary>
		/// <param name="name">The name of the user-defined string.</param>
		/// <returns>A user-defined string.</returns>
		public static string GetCustomString(string name)
		{
			return Instance.GetCustomStringCore(name);
		}
		
		/// <summary>
		/// Returns a string for the specified name.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>A localized string.</returns>
		public static string GetString(string name)
		{
			return Instance.GetStringCore(name, null);
		}
		
		/// <summary>
		/// Returns a string for the specified name.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>A localized string.</returns>
		public static string GetString(SRName name)
		{
			return GetString(name.ToString());
		}

		/// <summary>
		/// Returns a format string for the specified name and args arguments.
		/// </summary>
		/// <param name="name">The name of the format string resource.</param>
		/// <param name="args">The format arguments.</param>
		/// <returns>A localized format string.</returns>
		public static string GetString(string name, params object[] args)
		{
			return Instance.GetStringCore(name, args);
		}
		
		/// <summary>
		/// Returns a format string for the specified name and args arguments.
		/// </summary>
		/// <param name="name">The name of the format string resource.</param>
		/// <param name="args">The format arguments.</param>
		/// <returns>A localized format string.</returns>
		public static string GetString(SRName name, params object[] args)
		{
			return GetString(name.ToString(), args);
		}
		
		/// <summary>
		/// Removes a user-defined string for the specified name.
		/// </summary>
		public static void RemoveCustomString(string name)
		{
			Instance.RemoveCustomStringCore(name);
		}
		
		/// <summary>
		/// Sets a user-defined string for the specified name.
		/// </summary>
		/// <param name="name">The name of the user-defined string.</param>
		/// <param name="value">The value of the user-defined string.</param>
		public static void SetCustomString(string name, string value)
		{
			Instance.SetCustomStringCore(name, value);
		}
	}; 
}
