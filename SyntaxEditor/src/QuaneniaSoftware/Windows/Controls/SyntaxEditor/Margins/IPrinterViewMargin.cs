using System.Windows;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// A margin of a printed page.
	/// </summary>
	public interface IPrinterViewMargin : IOrderable {

		/// <summary>Gets where the margin sits.</summary>
		PrinterViewMarginPlacement Placement { get; }

		/// <summary>Gets the element that draws the margin.</summary>
		FrameworkElement VisualElement { get; }
	}
}
