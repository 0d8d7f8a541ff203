namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Specifies the point of an area from which the coordinates of an element are measured.
	/// </summary>
	public enum CoordinateOrigin {

		/// <summary>
		/// The center of the area.
		/// </summary>
		Center,

		/// <summary>
		/// The top-left corner of the area.
		/// </summary>
		TopLeft,

		/// <summary>
		/// The top-right corner of the area.
		/// </summary>
		TopRight,

		/// <summary>
		/// The bottom-left corner of the area.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// The bottom-right corner of the area.
		/// </summary>
		BottomRight,

		/// <summary>
		/// The middle of the top edge of the area.
		/// </summary>
		CenterTop,

		/// <summary>
		/// The middle of the bottom edge of the area.
		/// </summary>
		CenterBottom,

		/// <summary>
		/// The middle of the left edge of the area.
		/// </summary>
		MiddleLeft,

		/// <summary>
		/// The middle of the right edge of the area.
		/// </summary>
		MiddleRight,

	}

}
