// In the global namespace, as ParseContext.cs, which derives from it and names no namespace.

/// <summary>
/// A base class for the recovery state of one parse.
/// </summary>
internal abstract class ParseContextBase {

	private int lastErrorOffset = -1;

	/// <summary>
	/// Gets the offset of the last error reported by the parser, or -1.
	/// </summary>
	public int LastErrorOffset {
		get { return lastErrorOffset; }
	}

	/// <summary>
	/// Sets the offset of the last error reported by the parser.
	/// </summary>
	public void SetLastErrorOffset(int value) {
		lastErrorOffset = value;
	}

}
