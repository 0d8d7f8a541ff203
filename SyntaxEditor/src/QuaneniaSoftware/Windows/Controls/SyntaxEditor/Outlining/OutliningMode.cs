namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// The outlining modes of a document.
	/// </summary>
	public enum OutliningMode {
		None,
		Manual,
		Automatic,
	}
}
