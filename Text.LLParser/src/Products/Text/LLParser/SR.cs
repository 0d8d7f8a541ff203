using System.Diagnostics.CodeAnalysis ;
using System.Resources ;


namespace QuaneniaSoftware.Products.Text.LLParser
{
	/// <summary>
	/// Shared Resource class used to store static strings for the assembly.
	/// </summary>
	public sealed class SR : SRTextBase
	{
		private static volatile SR sSR;
		private static ResourceManager resourceManager;

		/// <summary>
		/// Private singleton constructor. Use the SR.Instance property to access SR information.
		/// </summary>
		private SR()
		{
		}
		
		/// <summary>
		/// Singleton instance.
		/// </summary>
		private static SR Instance
		{
			get
			{
				if (sSR == null)
					sSR = new SR();
				return sSR;
			}
		}
		
		/// <summary>
		/// Clears any custom strings that were added with SetCustomString.
		/// </summary>
		public static void ClearCustomStrings()
		{
			SR.Instance.ClearCustomStringsCore();
		}

		/// <summary>
		/// Indicates whether a custom string exists with the specified name.
		/// </summary>
		/// <param name="name">The name of the string to check for.</param>
		/// <returns>
		/// <c>True</c> if a custom string exists with the specified; otherwise, <c>false</c>.
		/// </returns>
		public static bool ContainsCustomString(string name)
		{
			return SR.Instance.ContainsCustomStringCore(name);
		}
		
		/// <summary>
		/// Returns the specified custom string.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <returns>The string to return.</returns>
		public static string GetCustomString(string name)
		{
			return SR.Instance.GetCustomStringCore(name);
		}
		
		/// <summary>
		/// Returns the specified SR string.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <returns>The string to return.</returns>
		public static string GetString(string name)
		{
			return SR.Instance.GetStringCore(name, null);
		}

		/// <summary>
		/// Returns the specified SR string.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <returns>The string to return.</returns>
		public static string GetString(SRName name)
		{
			return SR.GetString(name.ToString());
		}

		/// <summary>
		/// Returns the specified SR string.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <param name="args">Substitution arguments.</param>
		/// <returns>The string to return.</returns>
		public static string GetString(string name, params object[] args)
		{
			return SR.Instance.GetStringCore(name, args);
		}
		
		/// <summary>
		/// Returns the specified SR string.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <param name="args">Substitution arguments.</param>
		/// <returns>The string to return.</returns>
		public static string GetString(SRName name, params object[] args)
		{
			return SR.GetString(name.ToString(), args);
		}
		
		/// <summary>
		/// Removes a custom string that was previously added with SetCustomString.
		/// </summary>
		/// <param name="name">The name of the string to remove.</param>
		public static void RemoveCustomString(string name)
		{
			SR.Instance.RemoveCustomStringCore(name);
		}

		/// <summary>
		/// Returns the <see cref="ResourceManager"/> that the shared resources are stored with.
		/// </summary>
		public override ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
					resourceManager = new ResourceManager(typeof(SR).FullName, typeof(SR).Assembly);
				return resourceManager;
			}
		}
		
		/// <summary>
		/// Sets the specified custom string to return.
		/// </summary>
		/// <param name="name">The name of the string to set.</param>
		/// <param name="value">The value to set.</param>
		public static void SetCustomString(string name, string value)
		{
			SR.Instance.SetCustomStringCore(name, value);
		}
	}
}
