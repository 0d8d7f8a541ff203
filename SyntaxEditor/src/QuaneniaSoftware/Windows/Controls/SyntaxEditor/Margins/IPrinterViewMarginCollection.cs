using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// The margins of a printed page.
	/// </summary>
	public interface IPrinterViewMarginCollection : IList<IPrinterViewMargin> {}
}
