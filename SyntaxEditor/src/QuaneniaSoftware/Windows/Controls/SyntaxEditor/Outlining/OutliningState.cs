namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// What the outlining tree holds on a range (for the outlining margin).
	/// </summary>
	[System.Flags]
	public enum OutliningState {
		None = 0x0,
		IsOpen = 0x1,
		IsTopLevel = 0x2,
		HasCollapsedNode = 0x4,
		HasExpandedNodeStart = 0x8,
		HasExpandedNodeEnd = 0x10,
	}
}
