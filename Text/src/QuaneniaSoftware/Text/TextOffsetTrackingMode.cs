namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Says how an offset follows text inserted at it.
	/// </summary>
	public enum TextOffsetTrackingMode {
		/// <summary>Same as <see cref="Negative"/>.</summary>
		Default,
		/// <summary>The offset stays before text inserted at it.</summary>
		Negative,
		/// <summary>The offset moves after text inserted at it.</summary>
		Positive,
	}
}
