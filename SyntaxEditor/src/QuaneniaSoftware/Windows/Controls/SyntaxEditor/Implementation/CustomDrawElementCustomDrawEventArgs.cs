using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Data for the <see cref="CustomDrawElement.CustomDraw"/> event: a drawing context when drawing, none when measuring.
	/// </summary>
	public class CustomDrawElementCustomDrawEventArgs : EventArgs {

		private DrawingContext drawingContext;

		/// <summary>Initializes the data.</summary>
		public CustomDrawElementCustomDrawEventArgs(DrawingContext drawingContext) {
			this.drawingContext = drawingContext;
		}

		/// <summary>Gets the context to draw with, or <see langword="null"/> during measuring.</summary>
		public DrawingContext DrawingContext {
			get { return drawingContext; }
		}

		/// <summary>Gets or sets the width the element asks for.</summary>
		public double MinWidth { get; set; }
	}
}
