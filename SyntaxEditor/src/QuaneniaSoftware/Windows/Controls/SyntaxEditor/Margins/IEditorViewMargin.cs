using System.Windows;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// A margin of an editor view.
	/// </summary>
	public interface IEditorViewMargin : IOrderable {

		/// <summary>Gets where the margin sits.</summary>
		EditorViewMarginPlacement Placement { get; }

		/// <summary>Gets the element that draws the margin.</summary>
		FrameworkElement VisualElement { get; }
	}
}
