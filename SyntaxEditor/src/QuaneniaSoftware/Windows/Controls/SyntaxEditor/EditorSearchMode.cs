namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The modes of an editor search view.
	/// </summary>
	public enum EditorSearchMode {
		Find,
		Replace,
	}
}
