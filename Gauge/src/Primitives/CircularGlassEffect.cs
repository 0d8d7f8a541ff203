/*
 * Draws a translucent glass overlay for a circular gauge, in the shape chosen by the
 * CircularGlassType passed to the constructor. OnRender centers the drawing in the element and
 * sizes it from the Radius unit, resolved against half the smaller side. Each shape first gets a
 * dark rim at 75% opacity, then its full outline is filled with a faint radial-gradient glass
 * brush. The CircularGear, Fan and Semicircular shapes also get three stacked arc highlights in
 * white linear gradients. The None type renders nothing.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <summary>
	/// Represents the visual for a glass effect for circular gauges.
	/// </summary>
	internal class CircularGlassEffect : GaugeElement {
		static CircularGlassEffect() {
			// With hit testing off by default, the overlay lets mouse input pass through to the
			// gauge parts beneath it.
			IsHitTestVisibleProperty.OverrideMetadata(typeof(CircularGlassEffect), new FrameworkPropertyMetadata(false));
		}
		private CircularGlassType glassType = CircularGlassType.None;
		/// <summary>
		/// The shape is fixed here; no member changes it later, so another shape needs a new
		/// instance.
		/// </summary>
		internal CircularGlassEffect(CircularGlassType glassType) {
			this.glassType = glassType;
		}

		/// <summary>
		/// Called to re-draw the contents of this <see cref="CircularGlassEffect"/>.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException(nameof(drawingContext));
			// Returns before any brushes are built, so the None type draws nothing, not even what
			// the base class renders.
			if (this.glassType == CircularGlassType.None)
				return;

			Geometry geometry = null;

			var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
			// For a 200×150 element the base passed to GetPixels is min(100, 75) = 75.
			var radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
			var brush = new RadialGradientBrush();
			brush.GradientOrigin = new Point(0.704, 0.2);
			brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0.942));
			brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 248, 248), 0));
			brush.Opacity = 0.3;
			// A frozen brush is immutable, which WPF needs before a brush can be shared across
			// threads, and it saves change tracking; a new brush is built on every render.
			if (brush.CanFreeze)
				brush.Freeze();

			// The negative value shrinks a rectangle when passed to Inflate: for radius 100 this
			// gives −5, turning a 200×200 gear box into 190×190.
			var scale = -radius * 0.05;

			switch (this.glassType) {
				case CircularGlassType.Circular: {
						SolidColorBrush backBrush = new SolidColorBrush(Colors.Black);
						backBrush.Opacity = 0.75;
						if (backBrush.CanFreeze)
							backBrush.Freeze();
						geometry = MarkerHelper.CreateGeometry(new RingCreationArgs(center, radius, radius * 0.05, 0.0, 360.0));
						drawingContext.DrawGeometry(backBrush, null, geometry);
						geometry = new EllipseGeometry(center, radius, radius);
						drawingContext.DrawGeometry(brush, null, geometry);
					}
					break;
				case CircularGlassType.CircularGear: {
						Rect rect1 = new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2);
						Rect rect2 = new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2);
						rect2.Inflate(scale, scale);
						SolidColorBrush backBrush = new SolidColorBrush(Colors.Black);
						backBrush.Opacity = 0.75;
						if (backBrush.CanFreeze)
							backBrush.Freeze();
						// Excluding the smaller gear from the larger one leaves only a band along
						// the edge for the dark rim.
						PathGeometry group = Geometry.Combine(MarkerHelper.CreateGeometry(new GearArcCreationArgs(rect1, 5, 12)), MarkerHelper.CreateGeometry(new GearArcCreationArgs(rect2, 5, 12)), GeometryCombineMode.Exclude, null);
						drawingContext.DrawGeometry(backBrush, null, group);
						geometry = MarkerHelper.CreateGeometry(new GearArcCreationArgs(rect2, 5, 12));
						drawingContext.DrawGeometry(brush, null, geometry);
					}
					break;
				case CircularGlassType.Fan: {
						// For radius 130, width is 10 and the fan radius becomes 124, pulling the
						// fan slightly inside the gauge edge.
						double width = radius / 13;
						double radius1 = radius - width * 0.6;
						SolidColorBrush backBrush = new SolidColorBrush(Colors.Black);
						backBrush.Opacity = 0.75;
						if (backBrush.CanFreeze)
							backBrush.Freeze();
						PathGeometry group = Geometry.Combine(MarkerHelper.CreateGeometry(new FanCreationArgs(center, radius1)), MarkerHelper.CreateGeometry(new FanCreationArgs(center, radius1 * 0.95)), GeometryCombineMode.Exclude, null);
						drawingContext.DrawGeometry(backBrush, null, group);
						geometry = MarkerHelper.CreateGeometry(new FanCreationArgs(center, radius1));
						drawingContext.DrawGeometry(brush, null, geometry);
					}
					break;
				case CircularGlassType.Semicircular: {
						SolidColorBrush backBrush = new SolidColorBrush(Colors.Black);
						backBrush.Opacity = 0.75;
						if (backBrush.CanFreeze)
							backBrush.Freeze();
						// The outer half circle minus one at 95% of the radius leaves a thin rim
						// band.
						PathGeometry group = Geometry.Combine(MarkerHelper.CreateGeometry(new HalfCircleCreationArgs(center, radius)), MarkerHelper.CreateGeometry(new HalfCircleCreationArgs(center, radius * 0.95)), GeometryCombineMode.Exclude, null);
						drawingContext.DrawGeometry(backBrush, null, group);
						geometry = MarkerHelper.CreateGeometry(new HalfCircleCreationArgs(center, radius));
						drawingContext.DrawGeometry(brush, null, geometry);
					}
					break;
			}

			// The Circular type gets no highlight arcs.
			if ((this.glassType == CircularGlassType.CircularGear) || (this.glassType == CircularGlassType.Fan) || (this.glassType == CircularGlassType.Semicircular)) {
				// The byte argument comes from a truncating cast, so 0.5F * 255 = 127.5 becomes
				// 127.
				Brush glareBrush = QuaneniaSoftware.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(Colors.White, 10f, (byte)(0F * 255)), ColorHelper.Colorize(Colors.White, 10f, (byte)(0.5F * 255)), QuaneniaSoftware.Windows.Media.LinearGradientType.BottomToTop);
				glareBrush.Opacity = 0.3;
				if (glareBrush.CanFreeze)
					glareBrush.Freeze();
				// This arc and the two after it share the centre and a 310 base angle, offset by
				// −17, 0 and +8, with a last argument of 15, 5 and 3.
				geometry = MarkerHelper.CreateGeometry(new CircleCreationArgs(center, radius * 0.90, radius * 0.82, radius * 0.90, radius * 0.85, 310 - 17, 15));
				drawingContext.DrawGeometry(glareBrush, (Pen)null, geometry);

				Brush shadowBrush = QuaneniaSoftware.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(Colors.White, 10f, (byte)(0.5F * 255)), ColorHelper.Colorize(Colors.White, 10f, (byte)(0.7F * 255)), QuaneniaSoftware.Windows.Media.LinearGradientType.TopToBottom);
				shadowBrush.Opacity = 0.3;
				if (shadowBrush.CanFreeze)
					shadowBrush.Freeze();
				geometry = MarkerHelper.CreateGeometry(new CircleCreationArgs(center, radius * 0.9, radius * 0.85, radius * 0.9, radius * 0.85, 310, 5));
				drawingContext.DrawGeometry(shadowBrush, (Pen)null, geometry);

				Brush centerGearBrush = QuaneniaSoftware.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(Colors.White, 10f, (byte)(0.7F * 255)), ColorHelper.Colorize(Colors.White, 10f, (byte)(0.9F * 255)), QuaneniaSoftware.Windows.Media.LinearGradientType.TopToBottom);
				centerGearBrush.Opacity = 0.3;
				if (centerGearBrush.CanFreeze)
					centerGearBrush.Freeze();
				geometry = MarkerHelper.CreateGeometry(new CircleCreationArgs(center, radius * 0.90, radius * 0.87, radius * 0.90, radius * 0.87, 310 + 8, 3));
				drawingContext.DrawGeometry(centerGearBrush, (Pen)null, geometry);
			}
			// The base render runs after the overlay is drawn.
			base.OnRender(drawingContext);
		}

		/// <summary>
		/// Gets the gauge's radius.
		/// </summary>
		/// <value>The gauge's radius.</value>
		protected Unit Radius {
			get {
				// Reads the property registered by CircularGaugeBase directly from this element,
				// not through a property of this class.
				return (Unit)this.GetValue(CircularGaugeBase.RadiusProperty);
			}
		}
	}
}
