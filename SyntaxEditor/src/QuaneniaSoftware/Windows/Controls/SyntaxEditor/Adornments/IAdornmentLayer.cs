using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments {

	/// <summary>
	/// A layer of a view that holds adornment elements.
	/// </summary>
	public interface IAdornmentLayer {

		/// <summary>Adds an element at a location of the text area; the callback runs when it is removed.</summary>
		void AddAdornment(UIElement element, Point location, object tag, Action<UIElement> removedCallback);

		/// <summary>Removes an element.</summary>
		void RemoveAdornment(UIElement element);

		/// <summary>Removes every element added with a tag.</summary>
		void RemoveAdornments(object tag);

		/// <summary>Gets the layer's definition.</summary>
		AdornmentLayerDefinition Definition { get; }
	}
}
