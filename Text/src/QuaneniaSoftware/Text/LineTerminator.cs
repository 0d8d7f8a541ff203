namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The character sequences that end a line when text is written out.
	/// </summary>
	public enum LineTerminator {
		/// <summary>"\r\n".</summary>
		CarriageReturnNewline,
		/// <summary>"\n".</summary>
		Newline,
		/// <summary>"\r".</summary>
		CarriageReturn,
	}
}
