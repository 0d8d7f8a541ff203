/*
 * Draws a circular-gauge needle as one of several built-in shapes, a caller-supplied Geometry, or
 * an image, rotated about the control's centre to the current value angle. OnRender resolves the
 * PointerAscent (thickness) and PointerExtent (length) units against Radius, builds the shape
 * pointing along the positive X axis from the centre, and lets one pushed RotateTransform turn it
 * into place. Each shape can get an optional drop shadow, drawn first so the shape covers it, and
 * is filled with Background and outlined with an optional border pen. The Geometry, ImageSource
 * and NeedleType properties are registered with AffectsRender, so changing any of them makes WPF
 * call OnRender again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
    /// <summary>
    /// DesignTimeVisible(false) keeps the needle out of designer toolboxes, though it can still be
    /// created in code or markup.
    /// </summary>
    [DesignTimeVisible(false)]
    public class CircularPointerNeedle : CircularPointerBase {

		/// <summary>
		/// Identifies the Geometry dependency property.
		/// </summary>
		public static readonly DependencyProperty GeometryProperty = DependencyProperty.Register("Geometry", typeof(Geometry), typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the ImageSource dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the NeedleType dependency property.
		/// </summary>
		public static readonly DependencyProperty NeedleTypeProperty = DependencyProperty.Register("NeedleType", typeof(PointerNeedleType), typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(PointerNeedleType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Initializes the <see cref="CircularPointerNeedle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static CircularPointerNeedle() {			
			// These overrides change only this class's defaults: a needle 10 percent of the radius
			// thick and 100 percent of it long, both still marked AffectsRender so a change
			// redraws the needle.
			PointerAscentProperty.OverrideMetadata(typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(Unit.Percentage(10), FrameworkPropertyMetadataOptions.AffectsRender));
			PointerExtentProperty.OverrideMetadata(typeof(CircularPointerNeedle), new FrameworkPropertyMetadata(Unit.Percentage(100), FrameworkPropertyMetadataOptions.AffectsRender));
			
		}

		/// <summary>
		/// Gets or sets the Geometry.
		/// </summary>
		/// <value>The Geometry.</value>
		public Geometry Geometry {
			// Read only by the CustomGeometry case; a null value makes that case draw nothing.
			get { return (Geometry)GetValue(GeometryProperty); }
			set { SetValue(GeometryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ImageSource.
		/// </summary>
		/// <value>The ImageSource.</value>
		public ImageSource ImageSource {
			// Read only by the CustomImage case; a null value makes that case draw nothing.
			get { return (ImageSource)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the NeedleType.
		/// </summary>
		/// <value>The NeedleType.</value>
		public PointerNeedleType NeedleType {
			// Defaults to Rectangle; a value with no case in the OnRender switch draws no needle,
			// though base.OnRender still runs.
			get { return (PointerNeedleType)GetValue(NeedleTypeProperty); }
			set { SetValue(NeedleTypeProperty, value); }
		}
		
		/// <summary>
		/// The suppressions cover the long switch below, which has one case per needle shape.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected override void OnRender(DrawingContext drawingContext) {
			// Checked before anything is pushed, so no transform is left on the context when this
			// throws.
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// Calculate the value angle
			double valueAngle = ValueAngle + StartAngle;

			// Cache the center point
			Point center = new Point(ActualWidth / 2d, ActualHeight / 2d);

			// Every shape below is laid out unrotated, pointing right from the centre; this single
			// rotation, in degrees clockwise on screen because Y grows downward, turns the whole
			// needle to the value angle.
			drawingContext.PushTransform(new RotateTransform(valueAngle, center.X, center.Y));

			// The finally block pops the rotation even if a geometry builder or draw call throws,
			// keeping the context's push and pop calls balanced.
			try {
				// A null pen tells DrawGeometry to fill without an outline, which happens when
				// there is no border brush or the border width is zero.
				Pen borderPen = null;
				if ((BorderBrush != null) && (BorderWidth != 0d)) {
					borderPen = new Pen {
						Brush = BorderBrush,
						DashStyle = BorderDashStyle,
						Thickness = BorderWidth
					};
				}
				
				// Both lengths are resolved against Radius, so percentage defaults scale with the
				// gauge size.
				double ascent = PointerAscent.GetPixels(Radius);
				double extent = PointerExtent.GetPixels(Radius);

				switch (this.NeedleType) {
					case PointerNeedleType.Rectangle: {
						// The rectangle starts at the centre, runs extent to the right, and is
						// centred vertically on the axis; ascent 10 gives a top edge at center.Y -
						// 5.
						Geometry rectangleGeometry = new RectangleGeometry(new Rect(center.X, center.Y - ascent / 2d, extent, ascent));
						if (HasDropShadow) {
							// The shadow helper also receives the rotation angle along with its 2
							// by 2 offset, and is called before the fill so the needle paints over
							// its shadow.
							ShadowHelper.DrawShadow(drawingContext, rectangleGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, rectangleGeometry);
						break;
					}
					case PointerNeedleType.RoundedRectangle: {
						// Same box as the plain rectangle, with corners rounded by a fixed 3-unit
						// radius.
						Geometry roundedRectangleGeometry = new RectangleGeometry(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), 3d, 3d);
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, roundedRectangleGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, roundedRectangleGeometry);
						break;
					}
					case PointerNeedleType.PivotRectangle: {
						CombinedGeometry pivotRectangleGeometry = new CombinedGeometry();
						pivotRectangleGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Pivot variants shift the body back by 20 percent of its length so a tail
						// passes behind the hub; with extent 100 the body spans center.X - 20 to
						// center.X + 80.
						pivotRectangleGeometry.Geometry1 = new RectangleGeometry(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent));
						// The hub circle has radius ascent, so its diameter is twice the needle
						// thickness; the union merges it with the body into one outline.
						pivotRectangleGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotRectangleGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotRectangleGeometry);
						break;
					}
					case PointerNeedleType.PivotRoundedRectangle: {
						CombinedGeometry pivotRoundedRectangleGeometry = new CombinedGeometry();
						pivotRoundedRectangleGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						pivotRoundedRectangleGeometry.Geometry1 = new RectangleGeometry(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), 3d, 3d);
						pivotRoundedRectangleGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotRoundedRectangleGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotRoundedRectangleGeometry);
						break;
					}
					case PointerNeedleType.TriangleBlunt: {
						// The triangle shapes use the same box as the rectangle; the tip type
						// selects a blunt or sharp point, and the flip type is passed through to
						// the builder.
						Geometry triangleBluntGeometry = GeometryBuilder.Create(new TriangleGeometryParameters(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), TipType.Blunt, FlipType.Coordinates));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, triangleBluntGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, triangleBluntGeometry);
						break;
					}
					case PointerNeedleType.TriangleSharp: {
						Geometry triangleSharpGeometry = GeometryBuilder.Create(new TriangleGeometryParameters(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), TipType.Sharp, FlipType.Coordinates));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, triangleSharpGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, triangleSharpGeometry);
						break;
					}
					case PointerNeedleType.PivotTriangleBlunt: {
						CombinedGeometry pivotTriangleBluntGeometry = new CombinedGeometry();
						pivotTriangleBluntGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Same backward shift and hub union as the pivot rectangles, applied to
						// the blunt triangle.
						pivotTriangleBluntGeometry.Geometry1 = GeometryBuilder.Create(new TriangleGeometryParameters(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), TipType.Blunt, FlipType.Coordinates));
						pivotTriangleBluntGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotTriangleBluntGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotTriangleBluntGeometry);
						break;
					}
					case PointerNeedleType.PivotTriangleSharp: {
						CombinedGeometry pivotTriangleSharpGeometry = new CombinedGeometry();
						pivotTriangleSharpGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Same as the blunt pivot triangle except for a sharp tip.
						pivotTriangleSharpGeometry.Geometry1 = GeometryBuilder.Create(new TriangleGeometryParameters(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), TipType.Sharp, FlipType.Coordinates));
						pivotTriangleSharpGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotTriangleSharpGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotTriangleSharpGeometry);
						break;
					}
					case PointerNeedleType.Knob: {
						// Unlike the other shapes the knob is a full square of side 2 × extent
						// centred on the pivot, so here extent acts as its radius.
						Geometry knobGeometry = GeometryBuilder.Create(new KnobGeometryParameters(new Rect(center.X - extent, center.Y - extent, extent * 2d, extent * 2d), 3d, 20));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, knobGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, knobGeometry);

						// Draw the knob's indicator dot
						Geometry indicatorGeometry = new EllipseGeometry(new Rect(center.X + extent - ascent - 10d, center.Y - ascent / 2d, ascent, ascent));
						// The dot brush is built from fixed desaturated black gradient stops and
						// does not use Background or BorderBrush.
						Brush indicatorBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(Colors.Black, 2f, 68), ColorHelper.Desaturate(Colors.Black, 3f, 51), LinearGradientType.TopLeftToBottomRight);
						// Freezing the brush, rebuilt on every render, makes it read-only so WPF
						// does not need to track changes to it.
						if (indicatorBrush.CanFreeze) {
							indicatorBrush.Freeze();
						}
						// The dot is drawn with no pen and no shadow, on top of the knob face.
						drawingContext.DrawGeometry(indicatorBrush, null, indicatorGeometry);
						break;
					}
					case PointerNeedleType.SwordBlunt: {
						// Sword shapes use the same axis-aligned box as the rectangle and
						// triangles.
						Geometry swordBluntGeometry = GeometryBuilder.Create(new SwordGeometryParameters(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), TipType.Blunt, FlipType.Coordinates));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, swordBluntGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, swordBluntGeometry);
						break;
					}
					case PointerNeedleType.SwordSharp: {
						Geometry swordSharpGeometry = GeometryBuilder.Create(new SwordGeometryParameters(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), TipType.Sharp, FlipType.Coordinates));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, swordSharpGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, swordSharpGeometry);
						break;
					}
					case PointerNeedleType.PivotSwordBlunt: {
						CombinedGeometry pivotSwordBluntGeometry = new CombinedGeometry();
						pivotSwordBluntGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Same backward shift and hub union as the other pivot shapes, with a
						// blunt sword body.
						pivotSwordBluntGeometry.Geometry1 = GeometryBuilder.Create(new SwordGeometryParameters(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), TipType.Blunt, FlipType.Coordinates));
						pivotSwordBluntGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotSwordBluntGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotSwordBluntGeometry);
						break;
					}
					case PointerNeedleType.PivotSwordSharp: {
						CombinedGeometry pivotSwordSharpGeometry = new CombinedGeometry();
						pivotSwordSharpGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Same as the blunt pivot sword except for a sharp tip.
						pivotSwordSharpGeometry.Geometry1 = GeometryBuilder.Create(new SwordGeometryParameters(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), TipType.Sharp, FlipType.Coordinates));
						pivotSwordSharpGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotSwordSharpGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotSwordSharpGeometry);
						break;
					}
					case PointerNeedleType.Teardrop: {
						// The teardrop builder takes only the box and a flip type, with no tip
						// type.
						Geometry teardropGeometry = GeometryBuilder.Create(new TeardropGeometryParameters(new Rect(center.X, center.Y - ascent / 2d, extent, ascent), FlipType.Coordinates));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, teardropGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, teardropGeometry);
						break;
					}
					case PointerNeedleType.PivotTeardrop: {
						CombinedGeometry pivotTeardropGeometry = new CombinedGeometry();
						pivotTeardropGeometry.GeometryCombineMode = GeometryCombineMode.Union;
						// Pivot teardrop follows the same 20 percent shift and hub union as the
						// other pivot shapes.
						pivotTeardropGeometry.Geometry1 = GeometryBuilder.Create(new TeardropGeometryParameters(new Rect(center.X - extent * 0.2, center.Y - ascent / 2d, extent, ascent), FlipType.Coordinates));
						pivotTeardropGeometry.Geometry2 = new EllipseGeometry(new Rect(center.X - ascent, center.Y - ascent, ascent * 2d, ascent * 2d));
						if (HasDropShadow) {
							ShadowHelper.DrawShadow(drawingContext, pivotTeardropGeometry, 2d, 2d, valueAngle);
						}
						drawingContext.DrawGeometry(Background, borderPen, pivotTeardropGeometry);
						break;
					}
					case PointerNeedleType.CustomGeometry: {
						Geometry geometry = this.Geometry;
						if (geometry != null) {
							Rect geometryBounds = geometry.Bounds;
							// These offsets move the centre of the geometry's bounds onto the
							// control's centre.
							double gx = center.X - (geometryBounds.Left + geometryBounds.Width / 2d);
							double gy = center.Y - (geometryBounds.Top + geometryBounds.Height / 2d);
							// These factors stretch the bounds to extent by ascent; unlike the
							// built-in shapes, the result is centred on the pivot instead of
							// starting at it.
							double sx = extent / geometryBounds.Width;
							double sy = ascent / geometryBounds.Height;
							// Children apply in order, translate first and then scale about the
							// centre: bounds (0,0,20,10), centre (100,100), extent 80 and ascent 8
							// give offsets 90 and 95, then factors 4 and 0.8, ending at x 60 to
							// 140 and y 96 to 104.
							TransformGroup transformGroup = new TransformGroup();
							transformGroup.Children.Add(new TranslateTransform(gx, gy));
							transformGroup.Children.Add(new ScaleTransform(sx, sy, center.X, center.Y));
							// This transform sits inside the rotation, so the fitted geometry
							// still turns with the value; the border stroke is scaled by the same
							// factors.
							drawingContext.PushTransform(transformGroup);
							
							try {
								if (HasDropShadow) {
									ShadowHelper.DrawShadow(drawingContext, geometry, 2d, 2d, valueAngle);
								}
								drawingContext.DrawGeometry(Background, borderPen, geometry);
							}
							finally {
								// Pops only the fitting transform, so the outer rotation stays in
								// place until the outer finally.
								drawingContext.Pop();
							}
						}
						break;
					}
					case PointerNeedleType.CustomImage: {
						ImageSource imageSource = this.ImageSource;
						if (imageSource != null) {
							// The image keeps its own Width and Height and is centred on the
							// pivot, so extent, ascent, shadow and border have no effect on it.
							ImageDrawing imageDrawing = new ImageDrawing(imageSource, new Rect(center.X - imageSource.Width / 2d, center.Y - imageSource.Height / 2d, imageSource.Width, imageSource.Height));
							drawingContext.DrawDrawing(imageDrawing);
						}
						break;
					}
				}
			}
			finally {
				// Removes the rotation pushed before the try, so later drawing uses unrotated
				// coordinates.
				drawingContext.Pop();
			}

			// Called after the pop, so anything the base class draws is not rotated with the
			// needle.
			base.OnRender(drawingContext);
			
		}
	}
}
