namespace QuaneniaSoftware.Windows.Controls.Views
{
	/// <summary>
	/// Specifies a corner of a <see cref="Book"/>, from which a page is flipped.
	/// </summary>
	public enum Corner {
		/// <summary>
		/// The top-left corner.
		/// </summary>
		TopLeft,

		/// <summary>
		/// The top-right corner.
		/// </summary>
		TopRight,

		/// <summary>
		/// The bottom-left corner.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// The bottom-right corner.
		/// </summary>
		BottomRight
	}
}
