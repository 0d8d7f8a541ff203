using System.Windows;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A layer of a text view's layer stack.
	/// </summary>
	internal interface ITextViewLayer : IKeyedObject, IOrderable {

		/// <summary>Gets the element that draws the layer.</summary>
		UIElement VisualElement { get; }
	}
}
