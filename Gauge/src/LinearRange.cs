using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a linear range for a <see cref="LinearGauge" />.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class LinearRange : RangeBase
	{
		/// <summary>
		/// Identifies the <see cref="EndAscent"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="EndAscent"/> dependency property.</value>
		public static readonly DependencyProperty EndAscentProperty
			= DependencyProperty.Register("EndAscent", typeof(Unit), typeof(LinearRange), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="StartAscent"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="StartAscent"/> dependency property.</value>
		public static readonly DependencyProperty StartAscentProperty
			= DependencyProperty.Register("StartAscent", typeof(Unit), typeof(LinearRange), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Gets or sets the ascent at the end of the range.
		/// </summary>
		/// <value>The ascent at the end of the range.</value>
		public Unit EndAscent {
			get { return (Unit)GetValue(EndAscentProperty); }
			set { SetValue(EndAscentProperty, value); }
		}

		/// <summary>
		/// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// Setup the variables
			var center = new Point(ActualWidth / 2, ActualHeight / 2);
			var gaugeEnd = Maximum;
			var gaugeStart = Minimum;
			var rangeStart = StartValue - gaugeStart;
			var rangeEnd = EndValue - gaugeStart;

			// Nothing to draw for an empty range
			if (rangeStart == rangeEnd)
				return;

			// The four corners of the polygon
			var point1 = new Point();
			var point2 = new Point();
			var point3 = new Point();
			var point4 = new Point();

			// Horizontal Orientation
			if (Orientation == Orientation.Horizontal) {
				var rangeAscentStart = StartAscent.GetPixels(ActualHeight);
				var rangeAscentEnd = EndAscent.GetPixels(ActualHeight);

				// Make sure the start is before the end
				if (rangeEnd < rangeStart) {
					var rangeTemp = rangeStart;
					rangeStart = rangeEnd;
					rangeEnd = rangeTemp;

					var rangeAscentTemp = rangeAscentStart;
					rangeAscentStart = rangeAscentEnd;
					rangeAscentEnd = rangeAscentTemp;
				}

				var rangeExtent = ScaleBarExtent;
				var rangeAscent = ScaleBarAscent;
				var scale = rangeExtent / (gaugeEnd - gaugeStart);

				if (IsLogarithmic) {
					var logBase = LogarithmicBase;
					var logStart = 0.0d;
					if (gaugeStart != 0)
						logStart = Math.Log(gaugeStart, logBase);

					scale = rangeExtent / (Math.Log(gaugeEnd, logBase) - logStart);
					rangeStart = Math.Log(rangeStart + gaugeStart, logBase) - logStart;
					rangeEnd = Math.Log(rangeEnd + gaugeStart, logBase) - logStart;
				}

				// Calculate the horizontal positions
				if (IsReversed) {
					var rangeStartPoint = center.X + (rangeExtent / 2.0d);
					point1.X = point4.X = rangeStartPoint - (rangeStart * scale);
					point2.X = point3.X = rangeStartPoint - (rangeEnd * scale);
				}
				else {
					var rangeStartPoint = center.X - (rangeExtent / 2.0d);
					point1.X = point4.X = rangeStartPoint + (rangeStart * scale);
					point2.X = point3.X = rangeStartPoint + (rangeEnd * scale);
				}

				var offsetPixels = ScaleOffset.GetPixels(ActualHeight);

				// Apply the appropriate placement
				switch (ScalePlacement) {
					case ScalePlacement.Inside: {
						var offsetValue = center.Y + offsetPixels;
						point1.Y = point2.Y = offsetValue + (rangeAscent / 2.0d);
						point4.Y = point1.Y + rangeAscentStart;
						point3.Y = point2.Y + rangeAscentEnd;
						break;
					}

					case ScalePlacement.Outside: {
						var offsetValue = center.Y - offsetPixels;
						point3.Y = point4.Y = offsetValue - (rangeAscent / 2.0d);
						point1.Y = point4.Y - rangeAscentStart;
						point2.Y = point3.Y - rangeAscentEnd;
						break;
					}

					case ScalePlacement.Overlay: {
						var offsetValue = center.Y - offsetPixels;
						point1.Y = offsetValue - rangeAscentStart / 2;
						point4.Y = offsetValue + rangeAscentStart / 2;
						point2.Y = offsetValue - rangeAscentEnd / 2;
						point3.Y = offsetValue + rangeAscentEnd / 2;
						break;
					}
				}

				// Check if reversed
				if (IsReversed) {
					var pointTemp = point1;
					point1 = point2;
					point2 = pointTemp;

					pointTemp = point4;
					point4 = point3;
					point3 = pointTemp;
				}
			}

			// Vertical Orientation
			else {
				var rangeAscentStart = StartAscent.GetPixels(ActualWidth);
				var rangeAscentEnd = EndAscent.GetPixels(ActualWidth);

				// Make sure the start is before the end
				if (rangeEnd < rangeStart) {
					var rangeTemp = rangeStart;
					rangeStart = rangeEnd;
					rangeEnd = rangeTemp;

					var rangeAscentTemp = rangeAscentStart;
					rangeAscentStart = rangeAscentEnd;
					rangeAscentEnd = rangeAscentTemp;
				}

				var rangeExtent = ScaleBarExtent;
				var rangeAscent = ScaleBarAscent;
				var scale = rangeExtent / (gaugeEnd - gaugeStart);

				if (IsLogarithmic) {
					var logBase = LogarithmicBase;
					var logStart = 0.0d;
					if (gaugeStart != 0)
						logStart = Math.Log(gaugeStart, logBase);

					scale = rangeExtent / (Math.Log(gaugeEnd, logBase) - logStart);
					rangeStart = Math.Log(rangeStart + gaugeStart, logBase) - logStart;
					rangeEnd = Math.Log(rangeEnd + gaugeStart, logBase) - logStart;
				}

				// Calculate the vertical positions
				if (IsReversed) {
					var rangeStartPoint = center.Y - (rangeExtent / 2.0d);
					point1.Y = point2.Y = rangeStartPoint + (rangeEnd * scale);
					point3.Y = point4.Y = rangeStartPoint + (rangeStart * scale);
				}
				else {
					var rangeStartPoint = center.Y + (rangeExtent / 2.0d);
					point1.Y = point2.Y = rangeStartPoint - (rangeEnd * scale);
					point3.Y = point4.Y = rangeStartPoint - (rangeStart * scale);
				}

				var offsetPixels = ScaleOffset.GetPixels(ActualWidth);

				// Apply the appropriate placement
				switch (ScalePlacement) {
					case ScalePlacement.Inside: {
						var offsetValue = center.X - offsetPixels;
						point2.X = point3.X = offsetValue - (rangeAscent / 2.0d);
						point1.X = point2.X - rangeAscentEnd;
						point4.X = point3.X - rangeAscentStart;
						break;
					}

					case ScalePlacement.Outside: {
						var offsetValue = center.X + offsetPixels;
						point1.X = point4.X = offsetValue + (rangeAscent / 2.0d);
						point2.X = point1.X + rangeAscentEnd;
						point3.X = point4.X + rangeAscentStart;
						break;
					}

					case ScalePlacement.Overlay: {
						var offsetValue = center.X + offsetPixels;
						point1.X = offsetValue - rangeAscentEnd / 2;
						point2.X = offsetValue + rangeAscentEnd / 2;
						point4.X = offsetValue - rangeAscentStart / 2;
						point3.X = offsetValue + rangeAscentStart / 2;
						break;
					}
				}

				// Check if reversed
				if (IsReversed) {
					var pointTemp = point1;
					point1 = point4;
					point4 = pointTemp;

					pointTemp = point2;
					point2 = point3;
					point3 = pointTemp;
				}
			}

			// Create the pen
			Pen borderPen;
			if (BorderBrush != null && BorderWidth != 0) {
				borderPen = new Pen();
				borderPen.Brush = BorderBrush;
				borderPen.DashStyle = BorderDashStyle;
				borderPen.Thickness = BorderWidth;
			}
			else borderPen = null;

			// Create the polygon
			var figure = new PathFigure();
			figure.StartPoint = point1;
			figure.Segments.Add(new LineSegment(point2, true));
			figure.Segments.Add(new LineSegment(point3, true));
			figure.Segments.Add(new LineSegment(point4, true));
			figure.Segments.Add(new LineSegment(point1, true));
			figure.IsClosed = true;

			var geometry = new PathGeometry();
			geometry.Figures.Add(figure);

			// Check if a drop shadow should be drawn
			if (HasDropShadow)
				ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2);

			// Render the polygon
			drawingContext.DrawGeometry(Background, borderPen, geometry);

			base.OnRender(drawingContext);
		}

		#region Protected Properties

		/// <summary>
		/// Gets the orientation of the scale.
		/// </summary>
		/// <value>The orientation of the scale.</value>
		protected Orientation Orientation {
			get { return (Orientation)GetValue(LinearGauge.OrientationProperty); }
		}

		/// <summary>
		/// Gets the scale bar ascent.
		/// </summary>
		/// <value>The scale bar ascent.</value>
		protected double ScaleBarAscent {
			get {
				var barAscent = LinearScale.GetBarAscent(this);

				if (Orientation == Orientation.Horizontal)
					return barAscent.GetPixels(ActualHeight);
				else return barAscent.GetPixels(ActualWidth);
			}
		}

		/// <summary>
		/// Gets the scale bar extent.
		/// </summary>
		/// <value>The scale bar extent.</value>
		protected double ScaleBarExtent {
			get {
				var barExtent = ScaleBase.GetBarExtent(this);

				if (Orientation == Orientation.Horizontal)
					return barExtent.GetPixels(ActualWidth);
				else return barExtent.GetPixels(ActualHeight);
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the ascent at the beginning of the range.
		/// </summary>
		/// <value>The ascent at the beginning of the range.</value>
		public Unit StartAscent {
			get { return (Unit)GetValue(StartAscentProperty); }
			set { SetValue(StartAscentProperty, value); }
		}

	}
}
