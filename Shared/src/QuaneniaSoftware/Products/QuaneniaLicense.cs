using System;
using System.ComponentModel;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Represents a licence granted for a product assembly.
	/// </summary>
	public class QuaneniaLicense : License {

		private AssemblyInfo	assemblyInfo;
		private bool			isDisposed;
		private string			licenseKey;

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicense"/> class.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> of the licensed assembly.</param>
		/// <param name="licenseKey">The licence key.</param>
		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licenseKey) {
			if (assemblyInfo == null)
				throw new ArgumentNullException("assemblyInfo");

			this.assemblyInfo = assemblyInfo;
			this.licenseKey = licenseKey;
		}

		/// <summary>
		/// Gets the <see cref="AssemblyInfo"/> of the licensed assembly.
		/// </summary>
		/// <value>The <see cref="AssemblyInfo"/> of the licensed assembly.</value>
		public AssemblyInfo AssemblyInfo {
			get { return assemblyInfo; }
		}

		/// <summary>
		/// Releases the resources used by the licence.
		/// </summary>
		public override void Dispose() {
			isDisposed = true;
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gets whether the licence has been disposed.
		/// </summary>
		/// <value><c>true</c> if the licence has been disposed; otherwise, <c>false</c>.</value>
		public bool IsDisposed {
			get { return isDisposed; }
		}

		/// <summary>
		/// Gets the licence key.
		/// </summary>
		/// <value>The licence key.</value>
		public override string LicenseKey {
			get { return licenseKey; }
		}

	}

}
