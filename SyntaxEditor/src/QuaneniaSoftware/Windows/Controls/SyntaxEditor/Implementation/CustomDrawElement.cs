using System;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// An element whose drawing is done by handlers of its <see cref="CustomDraw"/> event.
	/// </summary>
	public class CustomDrawElement : FrameworkElement {

		/// <summary>Occurs when the element draws itself.</summary>
		public event EventHandler<CustomDrawElementCustomDrawEventArgs> CustomDraw;

		protected override Size MeasureOverride(Size availableSize) {
			// The margins size the element through MinWidth; drawing happens only in OnRender
			return new Size(0, 0);
		}

		protected override void OnRender(DrawingContext drawingContext) {
			EventHandler<CustomDrawElementCustomDrawEventArgs> handler = this.CustomDraw;
			if (handler != null)
				handler(this, new CustomDrawElementCustomDrawEventArgs(drawingContext));
		}
	}
}
