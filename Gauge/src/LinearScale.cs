using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents the scale used to embellish a linear scale with tick marks and range elements.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.Windows.Markup.ContentProperty("TickSets")]
	public class LinearScale : ScaleBase
	{
		// Fields
		private LinearTickSetCollection ticks;

		/// <summary>
		/// Identifies the <see cref="BarAscent"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="BarAscent"/> dependency property.</value>
		public static readonly DependencyProperty BarAscentProperty
			= DependencyProperty.RegisterAttached("BarAscent", typeof(Unit), typeof(LinearScale), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits), Unit.ValidateIsPositive);

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearScale"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public LinearScale() {
			ticks = new LinearTickSetCollection(this);
		}

		/// <summary>
		/// Provides the behavior for the Arrange pass of layout. Classes can override this method to define their own Arrange pass behavior.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize) {
			var rect = new Rect(new Point(0, 0), finalSize);
			foreach (var tick in TickSets)
				tick.Arrange(rect);

			return base.ArrangeOverride(finalSize);
		}

		/// <summary>
		/// Gets or sets the ascent from the center point of the bar.
		/// </summary>
		/// <value>The ascent from the center point of the bar.</value>
		public Unit BarAscent {
			get { return (Unit)GetValue(BarAscentProperty); }
			set { SetValue(BarAscentProperty, value); }
		}

		/// <summary>
		/// Gets the value of the <see cref="BarAscentProperty"/> attached property for a specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The object for which to retrieve the value of the property.</param>
		/// <returns>The <see cref="Unit"/> value of the <see cref="BarAscentProperty"/> property for the specified object.</returns>
		[System.Windows.AttachedPropertyBrowsableForChildren(IncludeDescendants=true)]
		public static Unit GetBarAscent(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (Unit)obj.GetValue(BarAscentProperty);
		}

		/// <summary>
		/// Gets an enumerator that works on the logical children.
		/// </summary>
		/// <returns>IEnumerator.</returns>
		protected override IEnumerator LogicalChildren {
			get {
				return LogicalTreeHelperExtended.Merge(
					base.LogicalChildren,
					TickSets
				);
			}
		}

		/// <summary>
		/// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
		/// </summary>
		/// <param name="availableSize">The available size that parent can give to the child. May be infinity (when parent wants to measure to content)</param>
		/// <returns>
		/// The size that this object determines it needs during layout, based on its calculations of the allocated sizes for child objects; or based on other considerations, such as a fixed container size.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			// Measure the ticks
			var tickSize = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
			foreach (var tick in TickSets)
				tick.Measure(tickSize);

			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// Check if the bar should be drawn
			if (IsBarVisible) {
				// Setup the variables
				var center = new Point(ActualWidth / 2, ActualHeight / 2);

				// Determine the bar size
				double barWidth;
				double barHeight;
				if (Orientation == Orientation.Horizontal) {
					barWidth = BarExtent.GetPixels(ActualWidth);
					barHeight = BarAscent.GetPixels(ActualHeight);
				}
				else {
					barWidth = BarAscent.GetPixels(ActualWidth);
					barHeight = BarExtent.GetPixels(ActualHeight);
				}

				var barRect = new Rect(center.X - barWidth / 2d, center.Y - barHeight / 2d, barWidth, barHeight);

				// Create the pen
				Pen borderPen;
				if (BorderWidth != 0 && BorderBrush != null) {
					borderPen = new Pen();
					borderPen.Brush = BorderBrush;
					borderPen.Thickness = BorderWidth;
					borderPen.DashStyle = BorderDashStyle;
				}
				else borderPen = null;

				// Render the bar
				var geometry = new RectangleGeometry(barRect, 1, 1);
				drawingContext.DrawGeometry(Background, borderPen, geometry);
			}

			base.OnRender(drawingContext);
		}

		/// <summary>
		/// Gets the orientation of the scale.
		/// </summary>
		/// <value>The orientation of the scale.</value>
		protected Orientation Orientation {
			get { return (Orientation)GetValue(LinearGauge.OrientationProperty); }
		}

		/// <summary>
		/// Sets the value of the <see cref="BarAscentProperty"/> attached property to a specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The object to which the attached property is written.</param>
		/// <param name="value">The needed <see cref="Unit"/> value.</param>
		public static void SetBarAscent(DependencyObject obj, Unit value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(BarAscentProperty, value);
		}

		/// <summary>
		/// Gets the tick sets.
		/// </summary>
		/// <value>The tick sets.</value>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public LinearTickSetCollection TickSets {
			get { return ticks; }
		}
	}
}
