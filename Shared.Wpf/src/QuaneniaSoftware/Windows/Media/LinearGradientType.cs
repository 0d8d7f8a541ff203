namespace QuaneniaSoftware.Windows.Media {

	/// <summary>
	/// Specifies the direction of a linear gradient, from its first colour to its second.
	/// </summary>
	public enum LinearGradientType {

		/// <summary>
		/// From the left edge to the right edge.
		/// </summary>
		Horizontal = 0,

		/// <summary>
		/// From the top edge to the bottom edge.
		/// </summary>
		Vertical = 1,

		/// <summary>
		/// From the top-left corner to the bottom-right corner.
		/// </summary>
		ForwardDiagonal = 2,

		/// <summary>
		/// From the top-right corner to the bottom-left corner.
		/// </summary>
		BackwardDiagonal = 3,

		/// <summary>
		/// From the left edge to the right edge.
		/// </summary>
		LeftToRight = 4,

		/// <summary>
		/// From the bottom edge to the top edge.
		/// </summary>
		BottomToTop = 5,

		/// <summary>
		/// From the right edge to the left edge.
		/// </summary>
		RightToLeft = 6,

		/// <summary>
		/// From the top-left corner to the bottom-right corner.
		/// </summary>
		TopLeftToBottomRight = 7,

		/// <summary>
		/// From the top edge to the bottom edge.
		/// </summary>
		TopToBottom = 8,

		/// <summary>
		/// From the top-right corner to the bottom-left corner.
		/// </summary>
		TopRightToBottomLeft = 9,

		/// <summary>
		/// From the bottom-left corner to the top-right corner.
		/// </summary>
		BottomLeftToTopRight = 10,

		/// <summary>
		/// From the bottom-right corner to the top-left corner.
		/// </summary>
		BottomRightToTopLeft = 11,

	}

}
