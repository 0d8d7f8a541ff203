namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Says how the offsets of a change's later operations are adjusted for its earlier operations.
	/// </summary>
	public enum TextChangeOffsetDelta {
		/// <summary>Offsets are used as given: they refer to the text after the earlier operations.</summary>
		None,
		/// <summary>Offsets refer to the original snapshot; each is shifted by the earlier operations that lie before it.</summary>
		SequentialOnly,
		/// <summary>Offsets refer to the original snapshot; each is shifted by every earlier operation.</summary>
		Forward,
	}
}
