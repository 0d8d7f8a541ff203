using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a circular scale: an arc bar that holds tick sets of pointers, ranges and ticks.</summary>
	/// <remarks>The radius and angles are inherited, so the elements of its tick sets read them.</remarks>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.Windows.Markup.ContentProperty("TickSets")]
	public class CircularScale : ScaleBase
	{
		private CircularTickSetCollection tickSets;

		/// <summary>Identifies the attached <see cref="Radius"/> dependency property.</summary>
		public static readonly DependencyProperty RadiusProperty
			= DependencyProperty.RegisterAttached(nameof(Radius), typeof(Unit), typeof(CircularScale), new FrameworkPropertyMetadata(Unit.Percentage(80), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits), Unit.ValidateIsPositive);

		/// <summary>Identifies the attached <see cref="StartAngle"/> dependency property.</summary>
		public static readonly DependencyProperty StartAngleProperty
			= DependencyProperty.RegisterAttached(nameof(StartAngle), typeof(double), typeof(CircularScale), new FrameworkPropertyMetadata(135d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Identifies the attached <see cref="SweepAngle"/> dependency property.</summary>
		public static readonly DependencyProperty SweepAngleProperty
			= DependencyProperty.RegisterAttached(nameof(SweepAngle), typeof(double), typeof(CircularScale), new FrameworkPropertyMetadata(270d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Initializes a new instance of the <see cref="CircularScale"/> class.</summary>
		public CircularScale() {
			tickSets = new CircularTickSetCollection(this);
		}

		/// <summary>Arranges the tick sets over the whole scale.</summary>
		protected override Size ArrangeOverride(Size finalSize) {
			var rect = new Rect(new Point(0, 0), finalSize);
			foreach (var tickSet in TickSets)
				tickSet.Arrange(rect);

			return base.ArrangeOverride(finalSize);
		}

		/// <summary>Gets an enumerator of the logical children.</summary>
		protected override IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, TickSets); }
		}

		/// <summary>Measures the tick sets.</summary>
		protected override Size MeasureOverride(Size availableSize) {
			var tickSetSize = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
			foreach (var tickSet in TickSets)
				tickSet.Measure(tickSetSize);

			return base.MeasureOverride(availableSize);
		}

		/// <summary>Draws the bar: a band of <see cref="ScaleBase.BarExtent"/> inside the radius, from the start angle over the sweep angle.</summary>
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException(nameof(drawingContext));

			if (IsBarVisible) {
				var center = new Point(ActualWidth / 2, ActualHeight / 2);
				var radius = Radius.GetPixels(Math.Min(ActualWidth / 2, ActualHeight / 2));
				var barExtent = BarExtent.GetPixels(radius);

				Pen borderPen = null;
				if (BorderWidth != 0 && BorderBrush != null)
					borderPen = new Pen(BorderBrush, BorderWidth) { DashStyle = BorderDashStyle };

				drawingContext.DrawGeometry(Background, borderPen, new WedgeGeometry(center, radius, barExtent, StartAngle, SweepAngle));
			}

			base.OnRender(drawingContext);
		}

		/// <summary>Gets or sets the radius of the scale, relative to half the smaller side. The default is 80%.</summary>
		public Unit Radius {
			get { return (Unit)GetValue(RadiusProperty); }
			set { SetValue(RadiusProperty, value); }
		}

		/// <summary>Gets or sets the angle, in degrees clockwise from the right, where the scale starts. The default is 135.</summary>
		public double StartAngle {
			get { return (double)GetValue(StartAngleProperty); }
			set { SetValue(StartAngleProperty, value); }
		}

		/// <summary>Gets or sets the angle, in degrees clockwise, the scale spans. The default is 270.</summary>
		public double SweepAngle {
			get { return (double)GetValue(SweepAngleProperty); }
			set { SetValue(SweepAngleProperty, value); }
		}

		/// <summary>Gets the tick sets.</summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public CircularTickSetCollection TickSets {
			get { return tickSets; }
		}
	}
}
