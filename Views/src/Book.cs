namespace QuaneniaSoftware.Windows.Controls.Views
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using QuaneniaSoftware.Windows.Controls.Views.Primitives;

	/// <summary>
	/// Represents a panel that shows its <see cref="BookPage"/> children two at a time, as the open pages of a
	/// book, and flips a page when one of its corners is dragged across the spine.
	/// </summary>
	/// <remarks>
	/// View 0 shows page 0 alone on the front (right or bottom) side; view <c>n</c> shows the pages
	/// <c>2n - 1</c> on the back (left or top) side and <c>2n</c> on the front side.
	/// </remarks>
	public class Book : Panel {

		/// <summary>
		/// The width and height of the area at each corner where a flip starts.
		/// </summary>
		private const double CornerSize = 48;

		private BookPageFlipData flipData;
		private BookPageTransformData transformData;

		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Book), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure));

		/// <summary>
		/// Identifies the <see cref="PendingViewIndex"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PendingViewIndexProperty = DependencyProperty.Register("PendingViewIndex", typeof(int?), typeof(Book), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="ViewIndex"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ViewIndexProperty = DependencyProperty.Register("ViewIndex", typeof(int), typeof(Book), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(Book.OnViewIndexPropertyChanged)), new ValidateValueCallback(Book.IsValidViewIndex));

		/// <summary>
		/// Initializes a new instance of the <see cref="Book"/> class.
		/// </summary>
		public Book() {
		}

		/// <summary>
		/// Places each page in its half of the book; the reverse page of a flip in progress lies outside,
		/// beyond the edge of the corner being dragged, from where its render transform brings it in.
		/// </summary>
		/// <param name="finalSize">The final size.</param>
		/// <returns>The final size.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			Size pageSize = this.GetPageSize(finalSize);
			for (int index = 0; index < this.InternalChildren.Count; index++) {
				UIElement child = this.InternalChildren[index];
				Point origin;
				if ((this.flipData != null) && (child == this.flipData.ReversePage))
					origin = new Point(this.flipData.NearestEdgePoint.X - this.flipData.ReversePageOrigin.X, this.flipData.NearestEdgePoint.Y - this.flipData.ReversePageOrigin.Y);
				else if ((index % 2) == 1)
					origin = new Point(0, 0);
				else if (this.Orientation == Orientation.Horizontal)
					origin = new Point(pageSize.Width, 0);
				else
					origin = new Point(0, pageSize.Height);
				child.Arrange(new Rect(origin, pageSize));
			}
			return finalSize;
		}

		private void EndFlip() {
			BookPageFlipData data = this.flipData;
			BookPageTransformData transform = this.transformData;
			this.flipData = null;
			this.transformData = null;
			if (this.IsMouseCaptured)
				this.ReleaseMouseCapture();

			// The flip completes once the dragged corner has crossed the spine
			bool isCompleted = false;
			if (transform != null) {
				Point position = transform.ConstrainedMousePosition;
				if (data.IsHorizontal)
					isCompleted = (Math.Sign(position.X - data.PageWidth) == -Math.Sign(data.NearestEdgePoint.X - data.PageWidth));
				else
					isCompleted = (Math.Sign(position.Y - data.PageHeight) == -Math.Sign(data.NearestEdgePoint.Y - data.PageHeight));
			}

			if (isCompleted) {
				int? pendingViewIndex = this.PendingViewIndex;
				bool isForward = (data.ObversePage == this.PageFromIndex(this.SelectedFrontIndex));
				this.PendingViewIndex = null;
				this.ViewIndex = (pendingViewIndex.HasValue ? pendingViewIndex.Value : this.ViewIndex + (isForward ? 1 : -1));
			}
			this.UpdatePages();
		}

		private Corner? GetCorner(Point position) {
			bool isLeft = (position.X <= CornerSize);
			bool isRight = (position.X >= this.ActualWidth - CornerSize);
			bool isTop = (position.Y <= CornerSize);
			bool isBottom = (position.Y >= this.ActualHeight - CornerSize);
			if (isTop && isLeft) return Corner.TopLeft;
			if (isTop && isRight) return Corner.TopRight;
			if (isBottom && isLeft) return Corner.BottomLeft;
			if (isBottom && isRight) return Corner.BottomRight;
			return null;
		}

		private Size GetPageSize(Size bookSize) {
			if (this.Orientation == Orientation.Horizontal)
				return new Size(bookSize.Width / 2, bookSize.Height);
			return new Size(bookSize.Width, bookSize.Height / 2);
		}

		private static bool IsValidViewIndex(object value) {
			return ((int)value >= 0);
		}

		/// <summary>
		/// Measures the pages at half the available size; without a bound, the book is two of its largest
		/// pages.
		/// </summary>
		/// <param name="availableSize">The available size.</param>
		/// <returns>The desired size.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			bool isHorizontal = (this.Orientation == Orientation.Horizontal);
			Size pageSize = this.GetPageSize(availableSize);
			Size largest = new Size(0, 0);
			foreach (UIElement child in this.InternalChildren) {
				child.Measure(pageSize);
				largest.Width = Math.Max(largest.Width, child.DesiredSize.Width);
				largest.Height = Math.Max(largest.Height, child.DesiredSize.Height);
			}
			return new Size(
				double.IsInfinity(availableSize.Width) ? largest.Width * (isHorizontal ? 2 : 1) : availableSize.Width,
				double.IsInfinity(availableSize.Height) ? largest.Height * (isHorizontal ? 1 : 2) : availableSize.Height);
		}

		/// <summary>
		/// Starts a flip when a corner with a page to flip is pressed.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			if ((e == null) || e.Handled || (this.flipData != null))
				return;

			Point position = e.GetPosition(this);
			Corner? corner = this.GetCorner(position);
			if (!corner.HasValue)
				return;
			BookPageFlipData data = BookPageFlipData.FromMode(this, corner.Value);
			if (!data.IsValid)
				return;

			this.flipData = data;
			this.UpdatePages();
			this.CaptureMouse();
			this.UpdateFlip(position);
			e.Handled = true;
		}

		/// <summary>
		/// Completes or cancels the flip in progress.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if ((e == null) || (this.flipData == null))
				return;
			this.EndFlip();
			e.Handled = true;
		}

		/// <summary>
		/// Moves the flipped page with the mouse.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if ((e != null) && (this.flipData != null) && this.IsMouseCaptured)
				this.UpdateFlip(e.GetPosition(this));
		}

		/// <summary>
		/// Ends the flip in progress when another element takes the mouse.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnLostMouseCapture(MouseEventArgs e) {
			base.OnLostMouseCapture(e);
			if (this.flipData != null)
				this.EndFlip();
		}

		private static void OnViewIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((Book)d).UpdatePages();
		}

		/// <summary>
		/// Returns the page with the specified index.
		/// </summary>
		/// <param name="index">The index of the page among the children.</param>
		/// <returns>The page, or <see langword="null"/> if there is no <see cref="BookPage"/> at that index.</returns>
		public BookPage PageFromIndex(int index) {
			if ((index < 0) || (index >= this.InternalChildren.Count))
				return null;
			return this.InternalChildren[index] as BookPage;
		}

		private void UpdateFlip(Point mousePosition) {
			BookPageFlipData data = this.flipData;

			// The mouse is beyond the nearest edge when the line from the spine to it crosses that edge
			bool isMouseBeyondNearestEdgePage;
			if (data.IsHorizontal)
				isMouseBeyondNearestEdgePage = (data.NearestEdgePoint.X == 0 ? mousePosition.X < 0 : mousePosition.X > this.ActualWidth);
			else
				isMouseBeyondNearestEdgePage = (data.NearestEdgePoint.Y == 0 ? mousePosition.Y < 0 : mousePosition.Y > this.ActualHeight);

			this.transformData = BookPageTransformData.Create(data, mousePosition, isMouseBeyondNearestEdgePage);
			data.ReversePage.RenderTransform = this.transformData.ReversePageRenderTransform;
			data.ReversePage.Clip = this.transformData.ReversePageClip.ToGeometry();
			data.ObversePage.Clip = this.transformData.ObversePageClip.ToPathGeometry();
			if (data.RevealedPage != null)
				data.RevealedPage.Clip = this.transformData.RevealedPageClip.ToGeometry();
		}

		/// <summary>
		/// Shows the pages of the current view, and during a flip the reverse and revealed pages, with the
		/// reverse page on top; hides the others.
		/// </summary>
		private void UpdatePages() {
			int backIndex = this.SelectedBackIndex;
			int frontIndex = this.SelectedFrontIndex;
			for (int index = 0; index < this.InternalChildren.Count; index++) {
				UIElement child = this.InternalChildren[index];
				bool isFlipping = (this.flipData != null) && ((child == this.flipData.ReversePage) || (child == this.flipData.RevealedPage));
				child.Visibility = ((index == backIndex) || (index == frontIndex) || isFlipping ? Visibility.Visible : Visibility.Collapsed);
				Panel.SetZIndex(child, (this.flipData != null) && (child == this.flipData.ReversePage) ? 1 : 0);
				if (this.flipData == null) {
					child.ClearValue(UIElement.ClipProperty);
					child.ClearValue(UIElement.RenderTransformProperty);
				}
			}
			this.InvalidateArrange();
		}

		/// <summary>
		/// Returns the indexes of the pages of a view.
		/// </summary>
		/// <param name="viewIndex">The index of the view.</param>
		/// <returns>The index of the back page and the index of the front page.</returns>
		public int[] ViewIndexToItemIndexes(int viewIndex) {
			return new int[] { (2 * viewIndex) - 1, 2 * viewIndex };
		}

		/// <summary>
		/// Shows the pages of the view when pages are added or removed.
		/// </summary>
		/// <param name="visualAdded">The added child.</param>
		/// <param name="visualRemoved">The removed child.</param>
		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);
			if (this.flipData == null)
				this.UpdatePages();
		}

		/// <summary>
		/// Gets or sets whether the pages lie side by side (horizontal) or one above the other (vertical).
		/// </summary>
		/// <value>The orientation.</value>
		public Orientation Orientation {
			get { return (Orientation)this.GetValue(Book.OrientationProperty); }
			set { this.SetValue(Book.OrientationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the view that the next flip goes to, or <see langword="null"/> for the view next to the
		/// current one.
		/// </summary>
		/// <value>The index of the pending view.</value>
		public int? PendingViewIndex {
			get { return (int?)this.GetValue(Book.PendingViewIndexProperty); }
			set { this.SetValue(Book.PendingViewIndexProperty, value); }
		}

		/// <summary>
		/// Gets the index of the page on the back (left or top) side of the current view.
		/// </summary>
		/// <value>The page index, -1 in view 0.</value>
		public int SelectedBackIndex {
			get { return this.ViewIndexToItemIndexes(this.ViewIndex)[0]; }
		}

		/// <summary>
		/// Gets the index of the page on the front (right or bottom) side of the current view.
		/// </summary>
		/// <value>The page index.</value>
		public int SelectedFrontIndex {
			get { return this.ViewIndexToItemIndexes(this.ViewIndex)[1]; }
		}

		/// <summary>
		/// Gets or sets the index of the current view.
		/// </summary>
		/// <value>The view index, 0 or more.</value>
		public int ViewIndex {
			get { return (int)this.GetValue(Book.ViewIndexProperty); }
			set { this.SetValue(Book.ViewIndexProperty, value); }
		}
	}
}
