namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Specifies how a boolean filter compares the source value with its value.
	/// </summary>
	public enum BooleanFilterOperation {
		/// <summary>
		/// The source value must equal the value.
		/// </summary>
		Equals,

		/// <summary>
		/// The source value must differ from the value.
		/// </summary>
		NotEquals,

		/// <summary>
		/// The source value and the value must both be true.
		/// </summary>
		And,

		/// <summary>
		/// The source value or the value must be true.
		/// </summary>
		Or,

		/// <summary>
		/// Exactly one of the source value and the value must be true.
		/// </summary>
		Xor,
	}

}
