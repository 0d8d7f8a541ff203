using System.Resources;

#nullable disable

namespace QuaneniaSoftware.Products.SyntaxEditor
{
	/// <summary>
	/// Provides access to string resources in the SyntaxEditor assembly, as well as custom strings.
	/// </summary>
	public sealed class SR : SRBase
	{
		#region Static Fields

		// The shared singleton instance of this class
		private static volatile SR instance;		

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SR"/> class.
		/// </summary>
		private SR() {}

		#endregion

		#region Instance

		/// <summary>
		/// Gets the singleton resource instance.
		/// </summary>
		/// <value>The singleton resource instance.</value>
		private static SR Instance {
			get {
				if (instance == null)
					instance = new SR();
				return instance;
			}
		}

		#endregion
				
		#region Methods

		/// <summary>
		/// Removes all custom strings.
		/// </summary>
		public static void ClearCustomStrings() {
			Instance.ClearCustomStringsCore();
		}

		/// <summary>
		/// Returns whether the specified custom string exists.
		/// </summary>
		/// <param name="name">The resource name.</param>
		public static bool ContainsCustomString(string name) {
			return Instance.ContainsCustomStringCore(name);
		}

		/// <summary>
		/// Returns the specified custom string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <remarks>If there is no custom string with the specified name, and empty string is returned.</remarks>
		public static string GetCustomString(string name) {
			return Instance.GetCustomStringCore(name);
		}

		/// <summary>
		/// Returns the specified resource string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		public static string GetString(string name) {
			return Instance.GetStringCore(name, null);
		}

		/// <summary>
		/// Returns the specified resource string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		public static string GetString(SRName name) {
			return GetString(name.ToString());
		}

		/// <summary>
		/// Returns the specified resource string, in a format with the specified arguments.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <param name="args">The arguments.</param>
		public static string GetString(string name, params object[] args) {
			return Instance.GetStringCore(name, args);
		}

		/// <summary>
		/// Returns the specified resource string, in a format with the specified arguments.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <param name="args">The arguments.</param>
		public static string GetString(SRName name, params object[] args) {
			return GetString(name.ToString(), args);
		}

		/// <summary>
		/// Removes the specified custom string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		public static void RemoveCustomString(string name) {
			Instance.RemoveCustomStringCore(name);
		}
		
		/// <summary>
		/// Sets the specified custom string.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <param name="value">The resource value.</param>
		public static void SetCustomString(string name, string value) {
			Instance.SetCustomStringCore(name, value);
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Gets the associated <see cref="ResourceManager"/>.
		/// </summary>
		/// <value>The associated <see cref="ResourceManager"/>.</value>
		public override ResourceManager ResourceManager {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "SR.Resources is code generated.")]
			get { return Resources.ResourceManager; }
		}
		
		#endregion
	}
}
