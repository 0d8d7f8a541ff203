namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The images that IntelliPrompt items commonly show.
	/// </summary>
	public enum CommonImage {
		/// <summary>An enumeration value.</summary>
		EnumerationItem,
		/// <summary>An XML attribute.</summary>
		XmlAttribute,
		/// <summary>An XML CDATA section.</summary>
		XmlCData,
		/// <summary>An XML comment.</summary>
		XmlComment,
		/// <summary>An XML element.</summary>
		XmlElement,
	}
}
