using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation {

	/// <summary>
	/// The margins of a printed page.
	/// </summary>
	public class PrinterViewMarginCollection : Collection<IPrinterViewMargin>, IPrinterViewMarginCollection {}
}
