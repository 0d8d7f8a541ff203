namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies the kind of licence under which an assembly is used.
	/// </summary>
	public enum AssemblyLicenseType {

		/// <summary>
		/// The assembly is licensed per developer workstation, with an evaluation period.
		/// </summary>
		EvaluationOrWorkstationSingle,

		/// <summary>
		/// The assembly is distributed with an application.
		/// </summary>
		Distributable,

	}

}
