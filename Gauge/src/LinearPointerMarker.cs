/*
 * Draws a marker pointer for a linear gauge as a shape, a custom geometry or an image placed along
 * the scale bar. The static constructor gives this type its own default pointer size. The three
 * dependency properties reuse identifiers that the circular needle and marker pointers registered,
 * via AddOwner. OnRender first works out a marker rectangle and an arrow direction from
 * Orientation, ScalePlacement and the value offset. It then builds the shape that MarkerType
 * selects and draws it with shadow, fill and outline, and finally lets the base class render after
 * the marker.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
    /// <summary>
    /// Represents a <see cref="LinearScale"/> marker pointer.
    /// </summary>
    [DesignTimeVisible(false)]
    public class LinearPointerMarker : LinearPointerBase {

        /// <summary>Identifies the <see cref="LinearPointerMarker.Geometry"/> dependency property.</summary>
        /// <value>The identifier for the <see cref="LinearPointerMarker.Geometry"/> dependency property.</value>
        public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(LinearPointerMarker));

        /// <summary>Identifies the <see cref="LinearPointerMarker.ImageSource"/> dependency property.</summary>
        /// <value>The identifier for the <see cref="LinearPointerMarker.ImageSource"/> dependency property.</value>
        public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(LinearPointerMarker));

        /// <summary>Identifies the <see cref="LinearPointerMarker.MarkerType"/> dependency property.</summary>
        /// <value>The identifier for the <see cref="LinearPointerMarker.MarkerType"/> dependency property.</value>
        public static readonly DependencyProperty MarkerTypeProperty = CircularPointerMarker.MarkerTypeProperty.AddOwner(typeof(LinearPointerMarker),
            new FrameworkPropertyMetadata(PointerMarkerType.Diamond, FrameworkPropertyMetadataOptions.AffectsRender));


        /// <summary>
        /// Initializes any static information used by the <see cref="LinearPointerMarker"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static LinearPointerMarker() {
            // These overrides change the defaults for LinearPointerMarker only, to a 20 pixel
            // ascent and a 10 pixel extent. Both are flagged AffectsRender, so changing either one
            // redraws the control. In a horizontal gauge the extent becomes the marker's width and
            // the ascent its height, so the default marker is 10 wide by 20 tall.
            PointerAscentProperty.OverrideMetadata(typeof(LinearPointerMarker),
                new FrameworkPropertyMetadata(Unit.Pixel(20), FrameworkPropertyMetadataOptions.AffectsRender));
            // The extent is the marker's size along the scale bar. OnRender uses it both as a
            // rectangle side and to centre the marker on its value position.
            PointerExtentProperty.OverrideMetadata(typeof(LinearPointerMarker),
                new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
        }


        /// <summary>
        /// Gets or sets the geometry to be used when the <see cref="MarkerType"/> is
        /// <see cref="PointerMarkerType.CustomGeometry"/>.
        /// </summary>
        public Geometry Geometry {
            // Only read by OnRender when MarkerType is CustomGeometry. The geometry is then moved
            // and scaled to fit the marker rectangle, so its own coordinates and size do not
            // matter.
            get { return (Geometry)GetValue(GeometryProperty); }
            set { SetValue(GeometryProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image source to be used when the <see cref="MarkerType"/> is
        /// <see cref="PointerMarkerType.CustomImage"/>.
        /// </summary>
        public ImageSource ImageSource {
            // Only read when MarkerType is CustomImage. The image is drawn at its own Width and
            // Height, centred on the marker, and the pointer extent and ascent do not resize it.
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the marker geometry type.
        /// </summary>
        public PointerMarkerType MarkerType {
            // Defaults to Diamond through the metadata passed to AddOwner, which also marks the
            // property AffectsRender so a new type triggers OnRender.
            get { return (PointerMarkerType)GetValue(MarkerTypeProperty); }
            set { SetValue(MarkerTypeProperty, value); }
        }


        /// <summary>
        /// Called when the control needs re-rendered.
        /// </summary>
        /// <param name="drawingContext">The drawing context to use.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        protected override void OnRender(DrawingContext drawingContext) {
            // Throws before any layout is computed, so a null context never reaches the drawing
            // calls.
            if (drawingContext == null) throw new ArgumentNullException("drawingContext");

            // Get actually used ranges
            double offsetValue = this.ValueExtent;

            // Get the scale bar position
            Point center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);

            // The rectangle stays empty unless one of the Orientation cases below fills it in. The
            // direction defaults to Right and is overwritten by the placement switches; only the
            // sword and single triangle shapes use it.
            Rect marker = new Rect();
            ScalePlacement scalePlacement = this.ScalePlacement;
            ArrowDirection direction = ArrowDirection.Right;

            // Both branches share one pattern. The control centre is the reference point, the
            // position along the bar comes from ValueExtent measured from one end of the bar, and
            // the position across the bar depends on ScalePlacement.
            switch (Orientation) {
                case System.Windows.Controls.Orientation.Horizontal:
                    // Calculate extents and ascents
                    double scaleBarAscentHorizontal = ScaleBarAscent;
                    double scaleBarExtentHorizontal = ScaleBarExtent;
                    // Horizontally, the extent is resolved against ActualWidth and the ascent
                    // against ActualHeight. The vertical branch swaps both the dimensions and the
                    // rectangle sides.
                    double markerExtentHorizontal = PointerExtent.GetPixels(this.ActualWidth);
                    double markerAscentHorizontal = PointerAscent.GetPixels(this.ActualHeight);

                    // Calculate base location
                    marker.X = center.X - scaleBarExtentHorizontal / 2 - markerExtentHorizontal / 2 + offsetValue;
                    // The width is the extent along the bar. Using the formula above, a 200 wide
                    // control with a 160 pixel bar, a 10 pixel marker and an offset of 40 gives X
                    // = 100 - 80 - 5 + 40 = 55, so the marker centre sits at 60. That is 40 pixels
                    // from the bar's left end at 20.
                    marker.Width = markerExtentHorizontal;
                    marker.Height = markerAscentHorizontal;

                    // Handle the scale offset
                    double scaleOffsetHorizontal = ScaleOffset.GetPixels(this.ActualHeight);
                    // Y grows downward. Inside puts the marker below the bar's lower edge and
                    // points it Up at the bar. Outside puts it above the upper edge and points it
                    // Down. Overlay centres it on the bar's midline and then raises it by the
                    // scale offset. Example for Inside: a height of 100, a bar ascent of 10 and an
                    // offset of 5 give Y = 50 + 5 + 5 = 60, so the marker spans 60 to 80.
                    switch (scalePlacement) {
                        case ScalePlacement.Inside:
                            marker.Y = center.Y + scaleBarAscentHorizontal / 2 + scaleOffsetHorizontal;
                            direction = ArrowDirection.Up;
                            break;
                        case ScalePlacement.Outside:
                            marker.Y = center.Y - scaleBarAscentHorizontal / 2 - markerAscentHorizontal - scaleOffsetHorizontal;
                            direction = ArrowDirection.Down;
                            break;
                        case ScalePlacement.Overlay:
                            marker.Y = center.Y - markerAscentHorizontal / 2 - scaleOffsetHorizontal;
                            direction = ArrowDirection.Up;
                            break;
                    }
                    break;
                case System.Windows.Controls.Orientation.Vertical:
                    // Calculate extents and ascents
                    double scaleBarAscentVertical = ScaleBarAscent;
                    double scaleBarExtentVertical = ScaleBarExtent;
                    // The vertical case swaps the roles: the ascent follows ActualWidth and the
                    // extent follows ActualHeight, so the marker is wide across the bar and short
                    // along it.
                    double markerAscentVertical = PointerAscent.GetPixels(this.ActualWidth);
                    double markerExtentVertical = PointerExtent.GetPixels(this.ActualHeight);

                    // Calculate base location
                    marker.Y = center.Y + scaleBarExtentVertical / 2 - markerExtentVertical / 2 - offsetValue;
                    marker.Width = markerAscentVertical;
                    marker.Height = markerExtentVertical;

                    // Handle the scale offset
                    double scaleOffsetVertical = ScaleOffset.GetPixels(this.ActualWidth);
                    // Inside places the marker left of the bar pointing Right, and Outside places
                    // it right of the bar pointing Left. Overlay centres it horizontally and then
                    // moves it right by the scale offset, while the horizontal Overlay case moves
                    // it up.
                    switch (this.ScalePlacement) {
                        case ScalePlacement.Inside:
                            marker.X = center.X - scaleBarAscentVertical / 2 - markerAscentVertical - scaleOffsetVertical;
                            direction = ArrowDirection.Right;
                            break;
                        case ScalePlacement.Outside:
                            marker.X = center.X + scaleBarAscentVertical / 2 + scaleOffsetVertical;
                            direction = ArrowDirection.Left;
                            break;
                        case ScalePlacement.Overlay:
                            marker.X = center.X - markerAscentVertical / 2 + scaleOffsetVertical;
                            direction = ArrowDirection.Right;
                            break;
                    }
                    break;
            }

            // Save the origin
            Point geometryOrigin = new Point(marker.Left + marker.Width / 2, marker.Top + marker.Height / 2);

            // Create a brush for the outline
            Pen outlinePen = null;
            // A pen is only created when there is both a brush and a nonzero width. Otherwise the
            // null pen makes DrawGeometry fill the shape with no outline.
            if (this.BorderBrush != null && this.BorderWidth != 0) {
                outlinePen = new Pen();
                outlinePen.Brush = this.BorderBrush;
                outlinePen.DashStyle = this.BorderDashStyle;
                outlinePen.Thickness = this.BorderWidth;
            }

            // Get geometry as drawn from the origin
            Geometry geometry = null;
            ImageSource imageSource = null;
            Transform geometryTransform = null;
            // Each case sets at most one of geometry and imageSource, and only CustomGeometry sets
            // a transform. If a MarkerType matches no case, or its source property is null, both
            // stay null and nothing but the base rendering appears.
            switch (MarkerType) {
                case PointerMarkerType.Circle:
                    // Horizontal or vertical mode will yield the same results
                    double minSize = Math.Min(marker.Width, marker.Height);
                    // The circle's diameter is the smaller side of the marker. It is aligned to
                    // the marker's left edge and centred vertically. For a 10 by 20 marker it is a
                    // 10 pixel circle spanning the middle of the rectangle.
                    geometry = new EllipseGeometry(new Rect(marker.Left, marker.Top + marker.Height / 2 - minSize / 2, minSize, minSize));
                    break;
                case PointerMarkerType.CustomGeometry:
                    // Use custom geometry
                    geometry = this.Geometry;
                    if (geometry != null) {
                        // Create a transform to to the correct location
                        Rect geometryBounds = geometry.Bounds;
                        // The translation moves the centre of the geometry's bounds onto
                        // geometryOrigin, which is the marker's centre.
                        double deltaX = geometryOrigin.X - (geometryBounds.Left + geometryBounds.Width / 2);
                        double deltaY = geometryOrigin.Y - (geometryBounds.Top + geometryBounds.Height / 2);
                        // The scales stretch the bounds to the marker's size, independently per
                        // axis. Example: bounds of 4 by 8 in a 10 by 20 marker give a scale of 2.5
                        // on both axes.
                        double scaleX = marker.Width / geometryBounds.Width;
                        double scaleY = marker.Height / geometryBounds.Height;
                        TransformGroup transformGroup = new TransformGroup();
                        transformGroup.Children.Add(new TranslateTransform(deltaX, deltaY));
                        // TransformGroup applies its children in order. The geometry is translated
                        // first and then scaled about geometryOrigin, so the already-centred shape
                        // grows in place without shifting.
                        transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY, geometryOrigin.X, geometryOrigin.Y));
                        geometryTransform = transformGroup;
                    }
                    break;
                case PointerMarkerType.CustomImage:
                    // Use custom image
                    imageSource = this.ImageSource;
                    break;
                case PointerMarkerType.Diamond:
                    // Horizontal or vertical mode will yield the same results
                    geometry = GeometryHelper.Create(new DiamondShape(marker));
                    break;
                // Builds two end caps joined by a bar a third of the cap size thick. The second
                // cap starts at the marker's bottom or right edge, so the whole shape reaches one
                // cap size beyond the rectangle.
                case PointerMarkerType.DoubleCircleBar:
                    // Determine min and max size
                    double doubleCircleSize = Math.Min(marker.Width, marker.Height);

                    // Create a united geometry representing the marker
                    GeometryGroup doubleCircleBarGeometry = new GeometryGroup();

                    switch (Orientation) {
                        case System.Windows.Controls.Orientation.Horizontal:
                            // Example for a 10 by 20 marker: cap size 10, top circle at 0 to 10,
                            // bar from x 3.3 to 6.7 and y 10 to 20, bottom circle at 20 to 30, all
                            // relative to the marker's corner.
                            doubleCircleBarGeometry.Children.Add(new EllipseGeometry(new Rect(marker.Left, marker.Top, doubleCircleSize, doubleCircleSize)));
                            doubleCircleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleCircleSize / 3, marker.Top + doubleCircleSize, doubleCircleSize / 3, marker.Height - doubleCircleSize)));
                            doubleCircleBarGeometry.Children.Add(new EllipseGeometry(new Rect(marker.Left, marker.Bottom, doubleCircleSize, doubleCircleSize)));
                            break;
                        case System.Windows.Controls.Orientation.Vertical:
                            // The vertical layout mirrors the horizontal one along X. The bar runs
                            // from one cap width inside the left edge to the right edge, and the
                            // second cap starts at marker.Left + marker.Width.
                            doubleCircleBarGeometry.Children.Add(new EllipseGeometry(new Rect(marker.Left, marker.Top, doubleCircleSize, doubleCircleSize)));
                            doubleCircleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleCircleSize, marker.Top + doubleCircleSize / 3, marker.Width - doubleCircleSize, doubleCircleSize / 3)));
                            doubleCircleBarGeometry.Children.Add(new EllipseGeometry(new Rect(marker.Left + marker.Width, marker.Top, doubleCircleSize, doubleCircleSize)));
                            break;
                    }
                    geometry = doubleCircleBarGeometry;
                    break;
                case PointerMarkerType.DoubleRectangleBar:
                    // Determine min and max size
                    double doubleRectangleSize = Math.Min(marker.Width, marker.Height);

                    // Create a united geometry representing the marker
                    GeometryGroup doubleRectangleBarGeometry = new GeometryGroup();
                    switch (Orientation) {
                        case System.Windows.Controls.Orientation.Horizontal:
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left, marker.Top, doubleRectangleSize, doubleRectangleSize)));
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleRectangleSize / 3, marker.Top + doubleRectangleSize, doubleRectangleSize / 3, marker.Height - doubleRectangleSize)));
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left, marker.Bottom, doubleRectangleSize, doubleRectangleSize)));
                            break;
                        case System.Windows.Controls.Orientation.Vertical:
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left, marker.Top, doubleRectangleSize, doubleRectangleSize)));
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleRectangleSize, marker.Top + doubleRectangleSize / 3, marker.Width - doubleRectangleSize, doubleRectangleSize / 3)));
                            doubleRectangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + marker.Width, marker.Top, doubleRectangleSize, doubleRectangleSize)));
                            break;
                    }
                    geometry = doubleRectangleBarGeometry;
                    break;
                case PointerMarkerType.DoubleTriangleBar:
                    // Determine min and max size
                    double doubleTriangleSize = Math.Min(marker.Width, marker.Height);

                    // Create a united geometry representing the marker
                    GeometryGroup doubleTriangleBarGeometry = new GeometryGroup();

                    // Create a united geometry representing the marker
                    switch (Orientation) {
                        case System.Windows.Controls.Orientation.Horizontal:
                            doubleTriangleBarGeometry.Children.Add(GeometryHelper.Create(new TriangleShape(new Rect(marker.Left, marker.Top, doubleTriangleSize, doubleTriangleSize), TipType.Blunt, ArrowDirection.Down)));
                            doubleTriangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleTriangleSize / 3, marker.Top + doubleTriangleSize, doubleTriangleSize / 3, marker.Height - doubleTriangleSize)));
                            doubleTriangleBarGeometry.Children.Add(GeometryHelper.Create(new TriangleShape(new Rect(marker.Left, marker.Bottom, doubleTriangleSize, doubleTriangleSize), TipType.Blunt, ArrowDirection.Up)));
                            break;
                        case System.Windows.Controls.Orientation.Vertical:
                            doubleTriangleBarGeometry.Children.Add(GeometryHelper.Create(new TriangleShape(new Rect(marker.Left, marker.Top, doubleTriangleSize, doubleTriangleSize), TipType.Blunt, ArrowDirection.Right)));
                            doubleTriangleBarGeometry.Children.Add(new RectangleGeometry(new Rect(marker.Left + doubleTriangleSize, marker.Top + doubleTriangleSize / 3, marker.Width - doubleTriangleSize, doubleTriangleSize / 3)));
                            doubleTriangleBarGeometry.Children.Add(GeometryHelper.Create(new TriangleShape(new Rect(marker.Left + marker.Width, marker.Top, doubleTriangleSize, doubleTriangleSize), TipType.Blunt, ArrowDirection.Left)));
                            break;
                    }
                    geometry = doubleTriangleBarGeometry;
                    break;
                case PointerMarkerType.Ellipse:
                    // Horizontal or vertical mode will yield the same results
                    geometry = new EllipseGeometry(marker);
                    break;
                case PointerMarkerType.Rectangle:
                    // Horizontal or vertical mode will yield the same results
                    geometry = new RectangleGeometry(marker);
                    break;
                case PointerMarkerType.RoundedRectangle:
                    // Horizontal or vertical mode will yield the same results
                    geometry = new RectangleGeometry(marker, 3, 3);
                    break;
                case PointerMarkerType.SwordBlunt:
                    // Horizontal or vertical mode will yield the same results
                    geometry = GeometryHelper.Create(new SwordShape(marker, TipType.Blunt, direction));
                    break;
                case PointerMarkerType.SwordSharp:
                    // Horizontal or vertical mode will yield the same results
                    geometry = GeometryHelper.Create(new SwordShape(marker, TipType.Sharp, direction));
                    break;
                case PointerMarkerType.TriangleBlunt:
                    geometry = GeometryHelper.Create(new TriangleShape(marker, TipType.Blunt, direction));
                    break;
                case PointerMarkerType.TriangleSharp:
                    geometry = GeometryHelper.Create(new TriangleShape(marker, TipType.Sharp, direction));
                    break;
            }

            // Draw the geometry
            if (geometryTransform != null) drawingContext.PushTransform(geometryTransform);
            try {
                if (geometry != null) {
                    // The shadow is drawn before the geometry with a fixed 2 by 2 offset, so the
                    // filled shape covers it.
                    if (HasDropShadow)
                        ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2);
                    // The fill is the control's Background; outlinePen may be null, in which case
                    // no border is drawn.
                    drawingContext.DrawGeometry(Background, outlinePen, geometry);
                }
                else if (imageSource != null) {
                    // The image keeps its own Width and Height and is centred on the marker's
                    // centre point rather than stretched into the marker rectangle.
                    var imageDrawing = new ImageDrawing(imageSource, new Rect(geometryOrigin.X - imageSource.Width / 2, geometryOrigin.Y - imageSource.Height / 2, imageSource.Width, imageSource.Height));
                    drawingContext.DrawDrawing(imageDrawing);
                }
            }
            finally {
                if (geometryTransform != null) drawingContext.Pop();
            }

            // Render the primitive
            base.OnRender(drawingContext);
        }
    }
}
