using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

#nullable disable

namespace QuaneniaSoftware.Products.SyntaxEditor
{
	/// <summary>
	/// Contains information about the QuaneniaSoftware.SyntaxEditor assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo
	{
		#region Static Fields

		private static AssemblyInfo instance;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		private AssemblyInfo() {}

		#endregion
		
		#region Properties

		/// <summary>
		/// Gets the singleton instance of this class.
		/// </summary>
		/// <value>The singleton instance of this class.</value>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}
		
		/// <summary>
		/// Gets the license type.
		/// </summary>
		/// <value>The license type.</value>
		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.EvaluationOrWorkstationSingle; }
		}

		/// <summary>
		/// Gets the supported platform.
		/// </summary>
		/// <value>The supported platform.</value>
		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Net; }
		}

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <value>The product code.</value>
		/// <remarks>An empty string is returned if the product code cannot be determined.</remarks>
		public override sealed string ProductCode {
			get { return "SyntaxEditor"; }
		}

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		/// <value>The product ID, or -1 if the ID cannot be determined.</value>
		public override sealed int ProductId {
			get { return 2; }
		}
		
		#endregion
	}
}
