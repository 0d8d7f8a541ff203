using System;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Views.Primitives {
	/// <summary>
	/// An internal class which contains data specific to a single page flip.
	/// </summary>
	internal class BookPageFlipData {

		/// <summary>
		/// Initializes a new instance of the <see cref="BookPageFlipData" /> class.
		/// </summary>
		private BookPageFlipData() {
		}

		/// <summary>
		/// Flips the appropriate pages.
		/// </summary>
		public void Flip() {
			if (this.ObversePage != null) this.ObversePage.FlipHoriz();
			if (this.RevealedPage != null) this.RevealedPage.FlipHoriz();
			if (this.ReversePage != null) this.ReversePage.FlipHoriz();
		}

		/// <summary>
		/// Gets whether the data is valid in its current instance.
		/// </summary>
		public bool IsValid {
			get { return ((this.ObversePage != null) && (this.ReversePage != null)); }
		}

		/// <summary>
		/// Returns the flip data for the specified book and active corner.
		/// </summary>
		/// <returns></returns>
		public static BookPageFlipData FromMode(Book book, Corner activeCorner) {
			if (book == null) throw new ArgumentNullException("book");

			BookPageFlipData result = new BookPageFlipData() { ActiveCorner = activeCorner, IsHorizontal = book.Orientation == Orientation.Horizontal };
			int[] itemIndexes = null;
			int[] viewIndexes = null;
			int? viewIndex = book.PendingViewIndex;
			if (viewIndex.HasValue) {
				itemIndexes = book.ViewIndexToItemIndexes(viewIndex.Value);
				viewIndexes = new int[] { itemIndexes[1], itemIndexes[0] };
			} else {
				viewIndexes = new int[] { book.SelectedBackIndex - 1, book.SelectedFrontIndex + 1 };
				itemIndexes = new int[] { book.SelectedBackIndex - 2, book.SelectedFrontIndex + 2 };
			}
			if (!result.IsHorizontal) {
				result.PageWidth = book.ActualWidth;
				result.PageHeight = book.ActualHeight / 2;
				result.PageRadius = result.PageHeight;
				result.SpineRadius = Math.Sqrt(Math.Pow(result.PageWidth, 2) + Math.Pow(result.PageRadius, 2));
				result.SpineRadiusEffective = result.SpineRadius - 8;
				result.MaskSize = new Size(result.PageWidth * 1.6, result.PageHeight);
				result.RotationAdjustmentMask = 90;
				switch (result.ActiveCorner) {
					case Corner.TopLeft:
						result.ObversePage = book.PageFromIndex(book.SelectedBackIndex);
						result.ObversePageOrigin = new Point(0, 0);
						result.ReversePage = book.PageFromIndex(viewIndexes[0]);
						result.ReversePageOrigin = new Point(0, result.PageHeight);
						result.RevealedPage = book.PageFromIndex(itemIndexes[0]);
						result.NearestEdgePoint = new Point(0, 0);
						result.OppositeEdgePoint = new Point(0, book.ActualHeight);
						result.NearestSpinePoint = new Point(0, result.PageHeight);
						result.FarthestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.MaskOrigin = new Point(result.MaskSize.Width * -0.15, result.MaskSize.Height);
						result.RotationAdjustmentPage = 90;
						break;
					case Corner.TopRight:
						result.ObversePage = book.PageFromIndex(book.SelectedBackIndex);
						result.ObversePageOrigin = new Point(result.PageWidth, 0);
						result.ReversePage = book.PageFromIndex(viewIndexes[0]);
						result.ReversePageOrigin = new Point(result.PageWidth, result.PageHeight);
						result.RevealedPage = book.PageFromIndex(itemIndexes[0]);
						result.NearestEdgePoint = new Point(book.ActualWidth, 0);
						result.OppositeEdgePoint = new Point(book.ActualWidth, book.ActualHeight);
						result.NearestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.FarthestSpinePoint = new Point(0, result.PageHeight);
						result.MaskOrigin = new Point(result.MaskSize.Width * -0.15, result.MaskSize.Height);
						result.RotationAdjustmentPage = 90;
						break;
					case Corner.BottomLeft:
						result.ObversePage = book.PageFromIndex(book.SelectedFrontIndex);
						result.ObversePageOrigin = new Point(0, result.PageHeight);
						result.ReversePage = book.PageFromIndex(viewIndexes[1]);
						result.ReversePageOrigin = new Point(0, 0);
						result.RevealedPage = book.PageFromIndex(itemIndexes[1]);
						result.NearestEdgePoint = new Point(0, book.ActualHeight);
						result.OppositeEdgePoint = new Point(0, 0);
						result.NearestSpinePoint = new Point(0, result.PageHeight);
						result.FarthestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.MaskOrigin = new Point(result.MaskSize.Width * -0.15, -result.MaskSize.Height);
						result.RotationAdjustmentPage = -90;
						break;
					default:
						result.ObversePage = book.PageFromIndex(book.SelectedFrontIndex);
						result.ObversePageOrigin = new Point(result.PageWidth, result.PageHeight);
						result.ReversePage = book.PageFromIndex(viewIndexes[1]);
						result.ReversePageOrigin = new Point(result.PageWidth, 0);
						result.RevealedPage = book.PageFromIndex(itemIndexes[1]);
						result.NearestEdgePoint = new Point(book.ActualWidth, book.ActualHeight);
						result.OppositeEdgePoint = new Point(book.ActualWidth, 0);
						result.NearestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.FarthestSpinePoint = new Point(0, result.PageHeight);
						result.MaskOrigin = new Point(result.MaskSize.Width * -0.15, -result.MaskSize.Height);
						result.RotationAdjustmentPage = -90;
						break;
				}
			} else {
				result.PageWidth = book.ActualWidth / 2;
				result.PageHeight = book.ActualHeight;
				result.PageRadius = result.PageWidth;
				result.SpineRadius = Math.Sqrt(Math.Pow(result.PageRadius, 2) + Math.Pow(result.PageHeight, 2));
				result.SpineRadiusEffective = result.SpineRadius - 8;
				result.MaskSize = new Size(result.PageWidth, result.PageHeight * 1.6);
				switch (result.ActiveCorner) {
					case Corner.TopLeft:
						result.ObversePage = book.PageFromIndex(book.SelectedBackIndex);
						result.ObversePageOrigin = new Point(0, 0);
						result.ReversePage = book.PageFromIndex(viewIndexes[0]);
						result.ReversePageOrigin = new Point(result.PageWidth, 0);
						result.RevealedPage = book.PageFromIndex(itemIndexes[0]);
						result.NearestEdgePoint = new Point(0, 0);
						result.OppositeEdgePoint = new Point(book.ActualWidth, 0);
						result.NearestSpinePoint = new Point(result.PageWidth, 0);
						result.FarthestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.MaskOrigin = new Point(result.MaskSize.Width, result.MaskSize.Height * -0.15);
						result.RotationAdjustmentPage = 180;
						break;
					case Corner.TopRight:
						result.ObversePage = book.PageFromIndex(book.SelectedFrontIndex);
						result.ObversePageOrigin = new Point(result.PageWidth, 0);
						result.ReversePage = book.PageFromIndex(viewIndexes[1]);
						result.ReversePageOrigin = new Point(0, 0);
						result.RevealedPage = book.PageFromIndex(itemIndexes[1]);
						result.NearestEdgePoint = new Point(book.ActualWidth, 0);
						result.OppositeEdgePoint = new Point(0, 0);
						result.NearestSpinePoint = new Point(result.PageWidth, 0);
						result.FarthestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.MaskOrigin = new Point(-result.MaskSize.Width, result.MaskSize.Height * -0.15);
						break;
					case Corner.BottomLeft:
						result.ObversePage = book.PageFromIndex(book.SelectedBackIndex);
						result.ObversePageOrigin = new Point(0, result.PageHeight);
						result.ReversePage = book.PageFromIndex(viewIndexes[0]);
						result.ReversePageOrigin = new Point(result.PageWidth, result.PageHeight);
						result.RevealedPage = book.PageFromIndex(itemIndexes[0]);
						result.NearestEdgePoint = new Point(0, book.ActualHeight);
						result.OppositeEdgePoint = new Point(book.ActualWidth, book.ActualHeight);
						result.NearestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.FarthestSpinePoint = new Point(result.PageWidth, 0);
						result.MaskOrigin = new Point(result.MaskSize.Width, result.MaskSize.Height * -0.15);
						result.RotationAdjustmentPage = 180;
						break;
					default:
						result.ObversePage = book.PageFromIndex(book.SelectedFrontIndex);
						result.ObversePageOrigin = new Point(result.PageWidth, result.PageHeight);
						result.ReversePage = book.PageFromIndex(viewIndexes[1]);
						result.ReversePageOrigin = new Point(0, result.PageHeight);
						result.RevealedPage = book.PageFromIndex(itemIndexes[1]);
						result.NearestEdgePoint = new Point(book.ActualWidth, book.ActualHeight);
						result.OppositeEdgePoint = new Point(0, book.ActualHeight);
						result.NearestSpinePoint = new Point(result.PageWidth, result.PageHeight);
						result.FarthestSpinePoint = new Point(result.PageWidth, 0);
						result.MaskOrigin = new Point(-result.MaskSize.Width, result.MaskSize.Height * -0.15);
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Gets the active corner.
		/// </summary>
		/// <returns></returns>
		public Corner ActiveCorner { get; private set; }

		/// <summary>
		/// Returns the closest position along the <see cref="PageRadius" /> for the specified mouse position.
		/// </summary>
		/// <param name="mousePosition"></param>
		/// <returns></returns>
		public Point GetSpineMenuPosition(Point mousePosition) {
			Point cornerPosition = this.NearestSpinePoint;
			double angle = Math.Atan2(cornerPosition.Y - mousePosition.Y, cornerPosition.X - mousePosition.X);
			return new Point(cornerPosition.X - Math.Cos(angle) * this.PageRadius, cornerPosition.Y - Math.Sin(angle) * this.PageRadius);
		}

		/// <summary>
		/// Returns the closest position along the <see cref="SpineRadius" /> for the specified mouse position.
		/// </summary>
		/// <param name="mousePosition"></param>
		/// <param name="effective"></param>
		/// <returns></returns>
		public Point GetSpinePointForMouse(Point mousePosition, bool effective) {
			Point cornerPosition = this.FarthestSpinePoint;
			double angle = Math.Atan2(cornerPosition.Y - mousePosition.Y, cornerPosition.X - mousePosition.X);
			double spineRadius;
			if (effective) spineRadius = this.SpineRadiusEffective; else spineRadius = this.SpineRadius;
			return new Point(cornerPosition.X - Math.Cos(angle) * spineRadius, cornerPosition.Y - Math.Sin(angle) * spineRadius);
		}

		/// <summary>
		/// Gets the farthest position spine point.
		/// </summary>
		/// <returns></returns>
		public Point FarthestSpinePoint { get; private set; }

		/// <summary>
		/// Gets whether the book is horizontal.
		/// </summary>
		/// <returns></returns>
		public bool IsHorizontal { get; private set; }

		/// <summary>
		/// Gets the mask origin.
		/// </summary>
		/// <returns></returns>
		public Point MaskOrigin { get; private set; }

		/// <summary>
		/// Gets the mask size.
		/// </summary>
		/// <returns></returns>
		public Size MaskSize { get; private set; }

		/// <summary>
		/// Gets the nearest edge position.
		/// </summary>
		/// <returns></returns>
		public Point NearestEdgePoint { get; private set; }

		/// <summary>
		/// Gets the nearest spine position.
		/// </summary>
		/// <returns></returns>
		public Point NearestSpinePoint { get; private set; }

		/// <summary>
		/// Gets the page used as the obverse.
		/// </summary>
		/// <returns></returns>
		public BookPage ObversePage { get; private set; }

		/// <summary>
		/// Gets the obverse page origin.
		/// </summary>
		/// <returns></returns>
		public Point ObversePageOrigin { get; private set; }

		/// <summary>
		/// Gets the page height.
		/// </summary>
		/// <returns></returns>
		public double PageHeight { get; private set; }

		/// <summary>
		/// Gets the page radius.
		/// </summary>
		/// <returns></returns>
		public double PageRadius { get; private set; }

		/// <summary>
		/// Gets the page width.
		/// </summary>
		/// <returns></returns>
		public double PageWidth { get; private set; }

		/// <summary>
		/// Gets the opposite edge position.
		/// </summary>
		/// <returns></returns>
		public Point OppositeEdgePoint { get; private set; }

		/// <summary>
		/// Gets the page to reveal.
		/// </summary>
		/// <returns></returns>
		public BookPage RevealedPage { get; private set; }

		/// <summary>
		/// Gets the page used as the reverse.
		/// </summary>
		/// <returns></returns>
		public BookPage ReversePage { get; private set; }

		/// <summary>
		/// Gets the reverse page origin.
		/// </summary>
		/// <returns></returns>
		public Point ReversePageOrigin { get; private set; }

		/// <summary>
		/// Gets the rotation adjustment.
		/// </summary>
		/// <returns></returns>
		public double RotationAdjustmentMask { get; private set; }

		/// <summary>
		/// Gets the rotation adjustment for the pages.
		/// </summary>
		/// <returns></returns>
		public double RotationAdjustmentPage { get; private set; }

		/// <summary>
		/// Gets the spine radius.
		/// </summary>
		/// <returns></returns>
		public double SpineRadius { get; private set; }

		/// <summary>
		/// Gets the effective spine radius for menu presentation.
		/// </summary>
		/// <returns></returns>
		public double SpineRadiusEffective { get; private set; }

	}
}
