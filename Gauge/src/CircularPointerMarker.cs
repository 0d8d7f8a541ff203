/*
 * Draws a circular gauge marker as a shape or image at the angle of the pointer's value. OnRender
 * rotates the drawing context about the control's center, then lays out a rectangle to the right
 * of the center at zero degrees, using the scale placement to position it. It then builds the
 * geometry or picks the image for MarkerType and draws it with an optional border pen and drop
 * shadow. The Geometry and ImageSource properties reuse CircularPointerNeedle's registrations
 * through AddOwner, and each pushed transform is popped in a finally block in reverse order.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge {
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Media;

	/// <summary>
	/// Defines a circular pointer marker.
	/// </summary>
	/// <remarks>
	/// The marker's border color can be set with the <see cref="Control.BorderBrush"/> property and the border thickness with
	/// the <c>BorderWidth</c> property.
	/// The background of the marker can be set with the <see cref="Control.Background"/> property.
	/// </remarks>
	[DesignTimeVisible(false)]
	public class CircularPointerMarker : QuaneniaSoftware.Windows.Controls.Gauge.Primitives.CircularPointerBase {

		/// <summary>
		/// Identifies the <see cref="CircularPointerMarker.Geometry"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(CircularPointerMarker), new FrameworkPropertyMetadata((Geometry)null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="CircularPointerMarker.ImageSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(CircularPointerMarker), new FrameworkPropertyMetadata((ImageSource)null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="CircularPointerMarker.MarkerType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register("MarkerType", typeof(PointerMarkerType), typeof(CircularPointerMarker), new FrameworkPropertyMetadata(PointerMarkerType.Diamond, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Statically initializes the <see cref="CircularPointerMarker"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static CircularPointerMarker() {
			// Gives this class its own defaults. OnRender uses the ascent as the marker's height
			// across the radius and the extent as its width along the radius, so a default marker
			// is 20 px long and 10 px thick.
			Primitives.PointerBase.PointerAscentProperty.OverrideMetadata(typeof(CircularPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
			Primitives.PointerBase.PointerExtentProperty.OverrideMetadata(typeof(CircularPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(20), FrameworkPropertyMetadataOptions.AffectsRender));
		}

		/// <summary>
		/// Gets or sets the drawing geometry of the pointer.
		/// This property is only used when the <see cref="MarkerType"/> property is <see cref="PointerMarkerType.CustomGeometry"/>.
		/// </summary>
		public Geometry Geometry {
			get { return (Geometry)this.GetValue(CircularPointerMarker.GeometryProperty); }
			set { this.SetValue(CircularPointerMarker.GeometryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image for the pointer.
		/// This property is only used when the <see cref="MarkerType"/> property is <see cref="PointerMarkerType.CustomImage"/>.
		/// </summary>
		public ImageSource ImageSource {
			get { return (ImageSource)this.GetValue(CircularPointerMarker.ImageSourceProperty); }
			set { this.SetValue(CircularPointerMarker.ImageSourceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the type of pointer marker.
		/// </summary>
		public PointerMarkerType MarkerType {
			get { return (PointerMarkerType)this.GetValue(CircularPointerMarker.MarkerTypeProperty); }
			set { this.SetValue(CircularPointerMarker.MarkerTypeProperty, value); }
		}

		/// <summary>
		/// Called to re-draw the contents of the <see cref="CircularPointerMarker"/>.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// The shape is built as if the pointer lay along the positive x axis from the center.
			// This rotation, in degrees about the center, turns it into its place on the dial.
			Double angle = this.ValueAngle + this.StartAngle;
			Point center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
			// The outer finally pops this rotation, so the context stays balanced even if building
			// or drawing the marker throws.
			drawingContext.PushTransform(new RotateTransform(angle, center.X, center.Y));

			try {
				Pen pen = null;

				// With no brush or a zero width the pen stays null, and DrawGeometry then fills
				// the shape without an outline.
				if (this.BorderBrush != null && this.BorderWidth != 0) {
					pen = new Pen();
					pen.Brush = this.BorderBrush;
					pen.DashStyle = this.BorderDashStyle;
					pen.Thickness = this.BorderWidth;
				}

				// Ascent, extent and scale offset are all converted to pixels with Radius as the
				// reference value.
				double height = this.PointerAscent.GetPixels(this.Radius);
				double width = this.PointerExtent.GetPixels(this.Radius);
				Rect rect = Rect.Empty;
				CircularPointerOrientation orientation = CircularPointerOrientation.Center;
				double scaleOffset = this.ScaleOffset.GetPixels(this.Radius);

				// Example with center x 150, Radius 100, ScaleBarExtent 10, width 20 and no
				// offset: Inside gives left 220, so the marker ends at 240, where the bar starts.
				// Overlay gives 235, so the marker is centered on 245, the bar's middle. Outside
				// gives 250, the bar's outer edge. The offset pushes Inside markers toward the
				// center but pushes the other two outward, and only Outside flips the orientation
				// to Right.
				switch (this.ScalePlacement) {
					case ScalePlacement.Inside:
						rect = new Rect(center.X + this.Radius - this.ScaleBarExtent - width - scaleOffset, center.Y - height / 2, width, height);
						break;
					case ScalePlacement.Overlay:
						rect = new Rect(center.X + this.Radius - this.ScaleBarExtent / 2 - width / 2 + scaleOffset, center.Y - height / 2, width, height);
						break;
					case ScalePlacement.Outside:
						rect = new Rect(center.X + this.Radius + scaleOffset, center.Y - height / 2, width, height);
						orientation = CircularPointerOrientation.Right;
						break;
				}

				Geometry geometry = null;
				ImageSource imageSource = null;
				Transform geometryTransform = null;
				// The center of the layout rectangle is the anchor for custom geometry and for
				// images.
				Point origin = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
				PointerMarkerType markerType = this.MarkerType;

				switch (markerType) {
					case PointerMarkerType.Circle: {
						// Uses the shorter side so the circle is round and centered in the
						// rectangle. For a 20 by 10 rectangle it has a diameter of 10.
						double size = Math.Min(rect.Width, rect.Height);
						geometry = new EllipseGeometry(new Rect(new Point(rect.Left + rect.Width / 2 - size / 2, rect.Top + rect.Height / 2 - size / 2), new Size(size, size)));
						break;
					}

					case PointerMarkerType.CustomGeometry:
						geometry = this.Geometry;
						if (geometry != null) {
							Rect bounds = geometry.Bounds;
							TransformGroup transformGroup = new TransformGroup();
							// First moves the center of the geometry's bounds onto the origin,
							// then scales about the origin so the bounds fill width by height. The
							// scale must come second, because its center point is the origin only
							// after the shift.
							transformGroup.Children.Add(new TranslateTransform(origin.X - (bounds.Left + bounds.Width / 2), origin.Y - (bounds.Top + bounds.Height / 2)));
							transformGroup.Children.Add(new ScaleTransform(width / bounds.Width, height / bounds.Height, origin.X, origin.Y));
							geometryTransform = transformGroup;
						}
						break;

					case PointerMarkerType.CustomImage:
						imageSource = this.ImageSource;
						break;

					case PointerMarkerType.Diamond:
						geometry = PointUtility.CreateGeometry(new DiamondGeometry(rect));
						break;

					case PointerMarkerType.DoubleCircleBar: {
						// Each end cap is a square of side extent centered on one end of the
						// rectangle, so it reaches half its size beyond that end. A bar one third
						// of extent thick joins the two caps. For 20 by 10 the caps span x -5 to 5
						// and 15 to 25 from rect.Left, and the bar spans 5 to 15.
						Double extent = Math.Min(rect.Width, rect.Height);
						GeometryGroup combinedGeometry = new GeometryGroup();
						combinedGeometry.Children.Add(new EllipseGeometry(new Rect(new Point((rect.Left - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent))));
						combinedGeometry.Children.Add(new RectangleGeometry(new Rect(new Point((rect.Left + extent / 2), (rect.Top + rect.Height / 2 - extent / 6)), new Size((rect.Width - extent), (extent / 3)))));
						combinedGeometry.Children.Add(new EllipseGeometry(new Rect(new Point((rect.Left + rect.Width - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent))));
						geometry = combinedGeometry;
						break;
					}

					case PointerMarkerType.DoubleRectangleBar: {
						// Same layout as DoubleCircleBar, with square caps.
						Double extent = Math.Min(rect.Width, rect.Height);
						GeometryGroup combinedGeometry = new GeometryGroup();
						combinedGeometry.Children.Add(new RectangleGeometry(new Rect(new Point((rect.Left - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent))));
						combinedGeometry.Children.Add(new RectangleGeometry(new Rect(new Point((rect.Left + extent / 2), (rect.Top + rect.Height / 2 - extent / 6)), new Size((rect.Width - extent), (extent / 3)))));
						combinedGeometry.Children.Add(new RectangleGeometry(new Rect(new Point((rect.Left + rect.Width - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent))));
						geometry = combinedGeometry;
						break;
					}

					case PointerMarkerType.DoubleTriangleBar: {
						Double extent = Math.Min(rect.Width, rect.Height);
						GeometryGroup combinedGeometry = new GeometryGroup();
						// The left cap is a blunt triangle with Center orientation and the right
						// cap uses Right, so the two ends differ.
						combinedGeometry.Children.Add(PointUtility.CreateGeometry(new TriangleGeometry(new Rect(new Point((rect.Left - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent)), TipType.Blunt, CircularPointerOrientation.Center)));
						combinedGeometry.Children.Add(new RectangleGeometry(new Rect(new Point((rect.Left + extent / 2), (rect.Top + rect.Height / 2 - extent / 6)), new Size((rect.Width - extent), (extent / 3)))));
						combinedGeometry.Children.Add(PointUtility.CreateGeometry(new TriangleGeometry(new Rect(new Point((rect.Left + rect.Width - extent / 2), (rect.Top + rect.Height / 2 - extent / 2)), new Size(extent, extent)), TipType.Blunt, CircularPointerOrientation.Right)));
						geometry = combinedGeometry;
						break;
					}

					case PointerMarkerType.Ellipse:
						geometry = new EllipseGeometry(rect);
						break;

					case PointerMarkerType.Rectangle:
						geometry = new RectangleGeometry(rect);
						break;

					case PointerMarkerType.RoundedRectangle:
						// The corner radius is a fixed 3 px and does not scale with the marker
						// size.
						geometry =  new RectangleGeometry(rect, 3, 3);
						break;

					case PointerMarkerType.SwordBlunt:
						// Orientation is Center unless the placement is Outside, as set in the
						// placement switch.
						geometry =  PointUtility.CreateGeometry(new SwordGeometry(rect, TipType.Blunt, orientation));
						break;

					case PointerMarkerType.SwordSharp:
						geometry =  PointUtility.CreateGeometry(new SwordGeometry(rect, TipType.Sharp, orientation));
						break;

					case PointerMarkerType.TriangleBlunt:
						geometry =  PointUtility.CreateGeometry(new TriangleGeometry(rect, TipType.Blunt, orientation));
						break;

					case PointerMarkerType.TriangleSharp:
						geometry =  PointUtility.CreateGeometry(new TriangleGeometry(rect, TipType.Sharp, orientation));
						break;
				}

				// Only custom geometry has a transform here. The inner finally pops it before the
				// outer finally pops the rotation.
				if (geometryTransform != null)
					drawingContext.PushTransform(geometryTransform);

				try {
					if (geometry != null) {
						// The shadow is drawn before the fill so the marker covers it. It receives
						// the rotation angle along with a 2 px offset.
						if (this.HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
						}

						drawingContext.DrawGeometry(this.Background, pen, geometry);
					}
					else if (imageSource != null) {
						ImageDrawing drawing = new ImageDrawing(imageSource, new Rect(origin.X - imageSource.Width / 2d, origin.Y - imageSource.Height / 2d, imageSource.Width, imageSource.Height));
						drawingContext.DrawDrawing(drawing);
					}
				}
				finally {
					if (geometryTransform != null)
						drawingContext.Pop();
				}
			}
			finally {
				drawingContext.Pop();
			}

			// Runs after both pops, so anything the base class draws is not rotated.
			base.OnRender(drawingContext);
		}

	}
}
