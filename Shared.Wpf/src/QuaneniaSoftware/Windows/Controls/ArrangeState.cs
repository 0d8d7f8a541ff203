using System.Windows;

namespace QuaneniaSoftware.Windows.Controls {

	/// <summary>
	/// Holds how a <see cref="PanelBase"/> last arranged a child element.
	/// </summary>
	public class ArrangeState {

		private Rect arrangeRect;

		/// <summary>
		/// Initializes a new instance of the <see cref="ArrangeState"/> class.
		/// </summary>
		/// <param name="arrangeRect">The rectangle in which the element was arranged.</param>
		public ArrangeState(Rect arrangeRect) {
			this.arrangeRect = arrangeRect;
		}

		/// <summary>
		/// Gets the rectangle in which the element was arranged, margins included.
		/// </summary>
		/// <value>The rectangle in which the element was arranged.</value>
		public Rect ArrangeRect {
			get { return arrangeRect; }
		}

	}

}
