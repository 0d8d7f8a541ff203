using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a control which allows you modify the width of a <see cref="TreeListView"/> using the mouse.
	/// The <see cref="TreeListViewSplitter"/> control provides a visual indication that the width of a <see cref="TreeListView"/> is resizable. 
	/// The <see cref="TreeListViewSplitter"/> control also provides the mouse input that enables the interactive resizing.
	/// You can also control resizing behavior with the <see cref="ResizeBehavior"/> and <see cref="ShowsPreview"/> properties.
	/// </summary>
	[DesignTimeVisible(false)]
	[StyleTypedProperty(Property = "PreviewStyle", StyleTargetType = typeof(Control))]
	public class TreeListViewSplitter : Thumb {

		/// <summary>Identifies the <see cref="BackgroundHeader"/> dependency property.</summary>
		public static readonly DependencyProperty BackgroundHeaderProperty = DependencyProperty.Register(null, typeof(Brush), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="BackgroundNormal"/> dependency property.</summary>
		public static readonly DependencyProperty BackgroundNormalProperty = DependencyProperty.Register(null, typeof(Brush), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="IsInHeader"/> dependency property.</summary>
		public static readonly DependencyProperty IsInHeaderProperty = DependencyProperty.Register(null, typeof(bool), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="PreviewStyle"/> dependency property.</summary>
		public static readonly DependencyProperty PreviewStyleProperty = DependencyProperty.Register(null, typeof(Style), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="ResizeBehavior"/> dependency property.</summary>
		public static readonly DependencyProperty ResizeBehaviorProperty = DependencyProperty.Register(null, typeof(GridResizeBehavior), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(GridResizeBehavior.CurrentAndNext));

		/// <summary>Identifies the <see cref="ShowsPreview"/> dependency property.</summary>
		public static readonly DependencyProperty ShowsPreviewProperty = DependencyProperty.Register(null, typeof(bool), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));

		private const double DefaultStepSize = 10;

		ResizeData resizeData;
		#region Static Constructor

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewSplitter() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(typeof(TreeListViewSplitter)));
			CursorProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(Cursors.SizeWE));
			FocusableProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));
			IsTabStopProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));
			EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), DragCompletedEvent, new DragCompletedEventHandler(TreeListViewSplitter.OnDragCompletedEvent));
			EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), DragDeltaEvent, new DragDeltaEventHandler(TreeListViewSplitter.OnDragDeltaEvent));
			EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), DragStartedEvent, new DragStartedEventHandler(TreeListViewSplitter.OnDragStartedEvent));
		}
		#endregion

		#region Private Members

		private void CancelDrag() {
			if ((Data != null)) {

				if (Data.IsPreviewing)
					ClearPreview();
				else {

					// restore any changes we made.
					Data.FirstColumn.SetValue(TreeListViewColumn.WidthProperty, Data.FirstColumnWidth);
					Data.SecondColumn.SetValue(TreeListViewColumn.WidthProperty, Data.SecondColumnWidth);
				}

				Data = null;
			}
		}

		private ResizeData Data {
			get { return resizeData; }
			set { resizeData = value; }
		}

		private void CalculateDeltaBounds(out double minDelta, out double maxDelta) {
			double firstWidth = Data.FirstColumn.ArrangeWidth;
			double firstMinWidth = Data.FirstColumn.MinWidth;
			double firstMaxWidth = Data.FirstColumn.MaxWidth;
			double secondWidth = Data.SecondColumn.ArrangeWidth;
			double secondMinWidth = Data.SecondColumn.MinWidth;
			double secondMaxWidth = Data.SecondColumn.MaxWidth;

			// The column that holds the splitter must stay at least as wide as the splitter
			if (Data.FirstCell == Data.FirstColumnIndex)
				firstMinWidth = Math.Max(firstMinWidth, Data.HeadersWidth);
			else if (Data.FirstCell == Data.SecondColumnIndex)
				secondMinWidth = Math.Max(secondMinWidth, Data.HeadersWidth);

			switch (Data.SplitBehavior) {

				case TreeListViewSplitter.SplitBehavior.DefaultSplitter:
					minDelta = -Math.Min(firstWidth - firstMinWidth, secondMaxWidth - secondWidth);
					maxDelta = Math.Min(firstMaxWidth - firstWidth, secondWidth - secondMinWidth);
					break;

				case TreeListViewSplitter.SplitBehavior.LeftColumn:
					minDelta = firstMinWidth - firstWidth;
					maxDelta = firstMaxWidth - firstWidth;
					break;

				default:
					minDelta = secondWidth - secondMaxWidth;
					maxDelta = secondWidth - secondMinWidth;
					break;
			}
		}

		private GridResizeBehavior CalculateEffectiveResizeDirection() {
			switch (ResizeBehavior) {

				case GridResizeBehavior.PreviousAndNext:
					return GridResizeBehavior.PreviousAndNext;

				case GridResizeBehavior.CurrentAndNext:
					return GridResizeBehavior.CurrentAndNext;

				case GridResizeBehavior.PreviousAndCurrent:
					return GridResizeBehavior.PreviousAndCurrent;

				default:
					// If auto, behavior is dependant upon splitter alignment in the Grid
					if ((HorizontalAlignment == HorizontalAlignment.Left))
						return GridResizeBehavior.PreviousAndCurrent;
					else if ((HorizontalAlignment == HorizontalAlignment.Right))
						return GridResizeBehavior.CurrentAndNext;

					else
						// Default to pevious and next if all alignments are specified
						return GridResizeBehavior.PreviousAndNext;
			}
		}

		/// <summary>
		/// Initializes the splitter for resizing and resets all needed state.
		/// </summary>
		private void Initialize(bool showsPreview) {
			// If we're attached to a TreeListViewRowPresenter, use it as the spanning presenter
			TreeListViewRowPresenterBase presenter = (this.Parent as TreeListViewRowPresenterBase);

			// If we're within a visual child of a presenter, then use that as the spanning presenter
			if (presenter == null) presenter = (VisualTreeHelper.GetParent(this) as TreeListViewRowPresenterBase);

			// If no presenter, cancel
			if (presenter == null)
				return;

			Data = new ResizeData();
			Data.Presenter = presenter;
			Data.IsPreviewing = showsPreview;
			Data.ResizeBehavior = CalculateEffectiveResizeDirection();
			Data.HeadersWidth = this.ActualWidth; 

			if (ShouldResize())
				SetupPreview();
			else
				Data = null;
		}

		/// <summary>
		/// Adjusts the widths of the columns being affected by the splitter.
		/// </summary>
		private void ResizeColumns(double firstWidth, double secondWidth) {
			TreeListViewColumn column;
			GridLength colWidth;

			switch (Data.SplitBehavior) {
				case TreeListViewSplitter.SplitBehavior.DefaultSplitter:
					// Resize the two columns as star columns and fix all other star columns to their arranged width
					for (int counter = 0; counter < Data.Presenter.Columns.Count; counter++) {
						column = Data.Presenter.Columns[counter];

						if (counter == Data.FirstColumnIndex)
							column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(firstWidth, GridUnitType.Star));
						else if (counter == Data.SecondColumnIndex)
							column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(secondWidth, GridUnitType.Star));
						else {
							colWidth = column.Width;
							if (colWidth.IsStar)
								column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(column.ArrangeWidth, GridUnitType.Star));
						}
					}
					break;

				case TreeListViewSplitter.SplitBehavior.LeftColumn:
					Data.FirstColumn.SetValue(TreeListViewColumn.WidthProperty, new GridLength(firstWidth));
					break;

				default:
					Data.SecondColumn.SetValue(TreeListViewColumn.WidthProperty, new GridLength(secondWidth));
					break;
			}
		}

		/// <summary>
		/// Determines if we should resize.
		/// </summary>
		/// <returns>True if the resize operation should continue</returns>
		private bool ShouldResize() {
			int column;
			int firstIndex;
			int secondIndex;

			// for now we don't handle column span
			if ((int)GetValue(Grid.ColumnSpanProperty) != 1) return false;

			column = TreeListViewRowPresenterBase.GetColumn(this);

			switch (Data.ResizeBehavior) {
				case GridResizeBehavior.CurrentAndNext:
					firstIndex = column;
					secondIndex = column + 1;
					break;
				case GridResizeBehavior.PreviousAndCurrent:
					firstIndex = column - 1;
					secondIndex = column;
					break;
				default:
					firstIndex = column - 1;
					secondIndex = column + 1;
					break;
			}

			// Don't resize unless there are columns on either side of the splitter.
			if (firstIndex < 0) return false;
			if (secondIndex >= Data.Presenter.Columns.Count) return false;

			// Save the column indices and the columns
			Data.FirstCell = column;
			Data.FirstColumnIndex = firstIndex;
			Data.FirstColumn = Data.Presenter.Columns[firstIndex];
			Data.FirstColumnWidth = Data.FirstColumn.Width;
			Data.SecondColumnIndex = secondIndex;
			Data.SecondColumn = Data.Presenter.Columns[secondIndex];
			Data.SecondColumnWidth = Data.SecondColumn.Width;

			bool firstIsStar = Data.FirstColumnWidth.IsStar;
			bool secondIsStar = Data.SecondColumnWidth.IsStar;

			// if both columns are star, both are resized; otherwise only the non-star column is resized
			if (firstIsStar && secondIsStar)
				Data.SplitBehavior = TreeListViewSplitter.SplitBehavior.DefaultSplitter;
			else if (firstIsStar)
				Data.SplitBehavior = TreeListViewSplitter.SplitBehavior.RightColumn;
			else
				Data.SplitBehavior = TreeListViewSplitter.SplitBehavior.LeftColumn;

			return true;
		}

		private void SetupPreview() {
			AdornerLayer layer;

			if (!Data.IsPreviewing)
				return;

			layer = AdornerLayer.GetAdornerLayer(Data.Presenter);
			if (layer == null) {
				// no layer to show the preview on: resize directly
				Data.IsPreviewing = false;
				return;
			}

			Data.PreviewAdorner = new TreeListViewSplitter.PreviewAdorner(this, PreviewStyle);
			layer.Add(Data.PreviewAdorner);
			CalculateDeltaBounds(out Data.Min, out Data.Max);
		}
		internal bool ReleasePreview(double horizontalChange) {
			if (Data != null)
				return false;

			Initialize(false);
			if (Data == null)
				return false;

			if (((FlowDirection == FlowDirection.RightToLeft)))
				horizontalChange = -horizontalChange;

			ResizePresenter(horizontalChange);
			Data = null;
			return true;
		}
		#endregion
		public Brush BackgroundHeader {
			get { return (Brush)GetValue(BackgroundHeaderProperty); }
			set { SetValue(BackgroundHeaderProperty, value); }
		}

		public Brush BackgroundNormal {
			get { return (Brush)GetValue(BackgroundNormalProperty); }
			set { SetValue(BackgroundNormalProperty, value); }
		}

		#region Event handlers

		private static void OnDragCompletedEvent(Object sender, DragCompletedEventArgs e) {
			TreeListViewSplitter thisElement = (TreeListViewSplitter)sender;

			if (thisElement.Data == null) return;
			// if preview is specified, set width using the preview change
			if (thisElement.Data.IsPreviewing) {
				thisElement.ResizePresenter(thisElement.Data.PreviewAdorner.OffsetX);
				thisElement.ClearPreview();
			}

			// don't need this data anymore
			thisElement.Data = null;
		}

		private static void OnDragDeltaEvent(Object sender, DragDeltaEventArgs e) {
			TreeListViewSplitter thisElement = (TreeListViewSplitter)sender;

			if (thisElement.Data == null) return;
			if (!thisElement.Data.IsPreviewing) {
				thisElement.ResizePresenter(e.HorizontalChange);
				return;
			}

			// Bound the preview to the min/max bounds.
			thisElement.Data.PreviewAdorner.OffsetX = Math.Min(Math.Max(e.HorizontalChange, thisElement.Data.Min), thisElement.Data.Max);
		}

		private static void OnDragStartedEvent(Object sender, DragStartedEventArgs e) {
			TreeListViewSplitter thisElement = (TreeListViewSplitter)sender;
			thisElement.Initialize(thisElement.ShowsPreview);
		}

		/// <summary>
		/// Removes the adorner from the adorner layer.
		/// </summary>
		private void ClearPreview() {
			if (Data == null) return;
			if (Data.PreviewAdorner != null) {
				AdornerLayer layer = VisualTreeHelper.GetParent(Data.PreviewAdorner) as AdornerLayer;
				layer.Remove(Data.PreviewAdorner);
			}
		}

		private void ResizePresenter(double horizontalChange) {
			if (Data != null && Data.FirstColumn != null && Data.SecondColumn != null) {
				double firstColumnArrangeWidth = Data.FirstColumn.ArrangeWidth;
				double secondColumnArrangeWidth = Data.SecondColumn.ArrangeWidth;
				double minDelta;
				double maxDelta;

				// Reverse the change when the splitter flows in another direction than the presenter.
				if (FlowDirection != Data.Presenter.FlowDirection)
					horizontalChange = -horizontalChange;

				CalculateDeltaBounds(out minDelta, out maxDelta);

				horizontalChange = Math.Min(Math.Max(horizontalChange, minDelta), maxDelta);
				ResizeColumns(firstColumnArrangeWidth + horizontalChange, secondColumnArrangeWidth - horizontalChange);
			}
		}

		#endregion  //EventHandlers

		#region Overrides

		protected override AutomationPeer OnCreateAutomationPeer() {
			return new TreeListViewSplitterAutomationPeer(this);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			Key key;

			if (e == null) throw new ArgumentNullException("e");

			// If dragging, cancel when Esc is pressed
			if (e.Key == Key.Escape) {
				if (Data != null) {
					CancelDrag();
					e.Handled = true;
				}

				return;
			}

			key = e.Key;

			// Arrow navigation
			if (key == Key.Left)
				e.Handled = ReleasePreview(-DefaultStepSize);
			else if (key == Key.Right)
				e.Handled = ReleasePreview(DefaultStepSize);
		}

		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnLostKeyboardFocus(e);
			if ((Data != null))
				CancelDrag();
		}

		#endregion

		#region Properties

		public Style PreviewStyle {
			get { return (Style)GetValue(PreviewStyleProperty); }
			set { SetValue(PreviewStyleProperty, value); }
		}

		public GridResizeBehavior ResizeBehavior {
			get { return (GridResizeBehavior)GetValue(ResizeBehaviorProperty); }
			set { SetValue(ResizeBehaviorProperty, value); }
		}

		public bool ShowsPreview {
			get { return (bool)GetValue(ShowsPreviewProperty); }
			set { SetValue(ShowsPreviewProperty, value); }
		}
		#endregion

		public bool IsInHeader {
			get { return (bool)GetValue(IsInHeaderProperty); }
			set { SetValue(IsInHeaderProperty, value); }
		}

		private sealed class PreviewAdorner : Adorner {
			#region Variables

			private Decorator decorator;
			private TranslateTransform transform;

			#endregion  //Variables

			#region Constructors

			public PreviewAdorner(TreeListViewSplitter owner, Style previewStyle) : base(owner) {
				Control control = new Control();
				control.Style = previewStyle;
				control.IsEnabled = false;
				decorator = new Decorator();
				decorator.Child = control;
				decorator.RenderTransform = transform = new TranslateTransform();
				AddVisualChild(decorator);
			}
			#endregion

			protected override Size ArrangeOverride(Size finalSize) {
				decorator.Arrange(new Rect(new Point(), finalSize));
				return finalSize;
			}

			protected override Visual GetVisualChild(int index) {
				if (index != 0) throw new ArgumentOutOfRangeException("index", "index");
				return decorator;
			}

			#region Properties

			public double OffsetX {
				get { return transform.X; }
				set { transform.X = value; }
			}

			protected override int VisualChildrenCount {
				get { return 1; }
			}

			#endregion  //Properties
		}

		private class ResizeData {

			public TreeListViewColumn FirstColumn;
			public int FirstColumnIndex;
			public GridLength FirstColumnWidth;
			public TreeListViewColumn SecondColumn;
			public int SecondColumnIndex;
			public GridLength SecondColumnWidth;
			public TreeListViewSplitter.PreviewAdorner PreviewAdorner;
			public bool IsPreviewing;
			public TreeListViewRowPresenterBase Presenter;
			public double Max;
			public double Min;
			public GridResizeBehavior ResizeBehavior;
			public TreeListViewSplitter.SplitBehavior SplitBehavior;
			public int FirstCell;
			public double HeadersWidth;
		}

		/// <summary>Specifies the splitter behavior relative to adjacent cells.</summary>
		private enum SplitBehavior {

			/// <summary>Splitter behaves like a pure splitter.</summary>
			DefaultSplitter,

			/// <summary>Only the left adjacent column takes up any changes made by the splitter.</summary>
			LeftColumn,

			/// <summary>Only the right adjacent column takes up any changes made by the splitter.</summary>
			RightColumn,

		}
	}
}
