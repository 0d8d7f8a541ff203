using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>Represents a <see cref="T:System.Windows.Controls.ContentControl"/> that can be resized on a <see cref="PropertyGrid.PropertyGridSummaryPanel"/> control.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[TemplatePart(Name = PropertyGridSummaryContentControl.PART_Gripper, Type = typeof(Thumb))]
	[TemplatePart(Name = PropertyGridSummaryContentControl.PART_Presenter, Type = typeof(ContentPresenter))]
	public class PropertyGridSummaryContentControl : ContentControl {

		private const string PART_Gripper = "PART_Gripper";
		private const string PART_Presenter = "PART_Presenter";

		/// <summary>Identifies the <see cref="GripperBackground"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="GripperBackground"/> dependency property.</value>
		public static readonly DependencyProperty GripperBackgroundProperty = DependencyProperty.Register("GripperBackground", typeof(Brush), typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(Brushes.Transparent));
		/// <summary>Identifies the <see cref="GripperForeground"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="GripperForegroundProperty"/> dependency property.</value>
		public static readonly DependencyProperty GripperForegroundProperty = DependencyProperty.Register("GripperForeground", typeof(Brush), typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(184, 180, 162))));
		/// <summary>Identifies the <see cref="IsResizable"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="IsResizableProperty"/> dependency property.</value>
		public static readonly DependencyProperty IsResizableProperty = DependencyProperty.Register("IsResizable", typeof(bool), typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(true));
		/// <summary>Identifies the <see cref="CanAutoSize"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="CanAutoSize"/> dependency property.</value>
		public static readonly DependencyProperty CanAutoSizeProperty = DependencyProperty.Register("CanAutoSize", typeof(bool), typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(true));

		private Thumb gripper;
		private Size initialSize;
		private Point initialMousePosition;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridSummaryContentControl() {
			IsTabStopProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(typeof(PropertyGridSummaryContentControl)));
			MinHeightProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(3.0));
			MinWidthProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(3.0));
			FocusableProperty.OverrideMetadata(typeof(PropertyGridSummaryContentControl), new FrameworkPropertyMetadata(false));
		}
		
		private Thumb Gripper {
			get {
				return GetTemplateChild(PART_Gripper) as Thumb;
			}
		}

		private void OnGripperDragDelta(object sender, DragDeltaEventArgs e) {
			Size maxSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
			Size minSize = new Size(this.MinWidth, this.MinHeight);

			if (BrowserInteropHelper.IsBrowserHosted) {
				this.Height = Math.Min(maxSize.Height, Math.Max(minSize.Height, this.RenderSize.Height - e.VerticalChange));
			}
			else {
				Point p = this.PointToScreen(Mouse.GetPosition(this));
				this.Height = Math.Min(maxSize.Height, Math.Max(minSize.Height, initialSize.Height + (initialMousePosition.Y - p.Y)));
			}
		}

		private void OnGripperDragStarted(object sender, DragStartedEventArgs e) {
			if (BrowserInteropHelper.IsBrowserHosted)
				return;

			initialMousePosition = this.PointToScreen(Mouse.GetPosition(this));
			initialSize = this.RenderSize;
		}

		private void OnGripperMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			if (this.CanAutoSize)
				this.AutoSize();
		}

		private ContentPresenter Presenter {
			get {
				return GetTemplateChild(PART_Presenter) as ContentPresenter;
			}
		}

		/// <summary>Automatically sizes the host to the content.</summary>
		public void AutoSize() {
			this.Width = double.NaN;
			this.Height = double.NaN;
		}

		/// <summary>
		/// Gets or sets whether the control can automatically size.
		/// </summary>
		/// <value>
		///   <c>true</c> if the control can automatically size; otherwise, <c>false</c>.
		/// </value>
		public bool CanAutoSize {
			get {
				return (bool)this.GetValue(CanAutoSizeProperty); 
			} set { 
				this.SetValue(CanAutoSizeProperty, value); 
			} 
		}

		/// <summary>
		/// Gets or sets the brush that is used to paint the gripper background.
		/// </summary>
		/// <value>
		/// The gripper background.
		/// </value>
		public Brush GripperBackground {
			get {
				return (Brush)this.GetValue(GripperBackgroundProperty); 
			} set { 
				this.SetValue(GripperBackgroundProperty, value); 
			} 
		}

		/// <summary>
		/// Gets or sets the brush that is used to paint the gripper foreground.
		/// </summary>
		/// <value>
		/// The gripper foreground.
		/// </value>
		public Brush GripperForeground {
			get {
				return (Brush)this.GetValue(GripperForegroundProperty); 
			} set { 
				this.SetValue(GripperForegroundProperty, value); 
			} 
		}

		/// <summary>
		/// Gets or sets whether the control can be resized.
		/// </summary>
		/// <value>
		///   <c>true</c> if the control can be resized; otherwise, <c>false</c>.
		/// </value>
		public bool IsResizable {
			get {
				return (bool)this.GetValue(IsResizableProperty); 
			} set { 
				this.SetValue(IsResizableProperty, value); 
			} 
		}

		/// <summary>Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.</summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			if (gripper != null) {
				gripper.DragDelta -= OnGripperDragDelta;
				gripper.DragStarted -= OnGripperDragStarted;
				gripper.MouseDoubleClick -= OnGripperMouseDoubleClick;
			}

			gripper = this.Gripper;
			if (gripper != null) {
				gripper.DragDelta += OnGripperDragDelta;
				gripper.DragStarted += OnGripperDragStarted;
				gripper.MouseDoubleClick += OnGripperMouseDoubleClick;
			}
		}
		
		/// <summary>Called when the content of a <see cref="T:System.Windows.Controls.ContentControl" /> object changes.</summary>
		/// <param name="oldContent">The old content value.</param>
		/// <param name="newContent">The new content value.</param>
		protected override void OnContentChanged(object oldContent, object newContent) {
		}
	}
}
