namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// Where a printer view margin sits around the printed text.
	/// </summary>
	public enum PrinterViewMarginPlacement {
		Top,
		Bottom,
		Left,
		Right,
	}
}
