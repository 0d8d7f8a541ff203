using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// The control that the designer metadata (007) describes as a navigable symbol selector.
	/// </summary>
	/// <remarks>
	/// Only its type is named (by the designer metadata store); no caller uses a member of it.
	/// </remarks>
	public class NavigableSymbolSelector : Control {
	}

}
