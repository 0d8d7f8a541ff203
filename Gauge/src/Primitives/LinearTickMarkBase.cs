using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
    /// <summary>
    /// Provides a base class for classes that represent a linear tick element.
    /// </summary>
    [DesignTimeVisible(false)]
    public abstract class LinearTickMarkBase : LinearTickBase
    {
        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = ScaleBase.BackgroundProperty.AddOwner(typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="Geometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(LinearTickMarkBase));

        /// <summary>
        /// Identifies the <see cref="ImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = CircularTickMarkBase.ImageSourceProperty.AddOwner(typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="TickMarkAscent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickMarkAscentProperty = CircularTickMarkBase.TickMarkAscentProperty.AddOwner(typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(Unit.Pixel(6), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="TickMarkExtent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickMarkExtentProperty = CircularTickMarkBase.TickMarkExtentProperty.AddOwner(typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(Unit.Pixel(1), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="TickMarkType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickMarkTypeProperty = CircularTickMarkBase.TickMarkTypeProperty.AddOwner(typeof(LinearTickMarkBase), new FrameworkPropertyMetadata(TickMarkType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the tick element's background.
        /// </summary>
        /// <value>The tick element's background.</value>
        public Brush Background {
            get {
                return (Brush)this.GetValue(BackgroundProperty);
            }
            set {
                this.SetValue(BackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the geometry used to defined the tick mark if the <see cref="TickMarkType"/> is set to <see cref="TickMarkType.CustomGeometry"/>.
        /// </summary>
        /// <value>The geometry used to defined the tick mark if the <see cref="TickMarkType"/> is set to <see cref="TickMarkType.CustomGeometry"/>.</value>
        public Geometry Geometry {
            get {
                return (Geometry)this.GetValue(GeometryProperty);
            }
            set {
                this.SetValue(GeometryProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the image used to define the tick mark if the <see cref="TickMarkType"/> is set to <see cref="TickMarkType.CustomImage"/>.
        /// </summary>
        /// <value>The image used to define the tick mark if the <see cref="TickMarkType"/> is set to <see cref="TickMarkType.CustomImage"/>.</value>
        public ImageSource ImageSource {
            get {
                return (ImageSource)this.GetValue(ImageSourceProperty);
            }
            set {
                this.SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Returns the values to be used to render the tick marks.
        /// </summary>
        /// <returns>A <see cref="DoubleCollection"/> representing the values that will be used to render the tick marks.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        protected abstract DoubleCollection GetValues();

        /// <summary>
        /// Called to re-draw the contents of this <see cref="LinearTickMarkBase"/>.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        protected override void OnRender(DrawingContext drawingContext) {
            if (drawingContext == null)
                throw new ArgumentNullException(nameof(drawingContext));
            var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
            Pen pen = null;
            if ((this.BorderBrush != null) && (this.BorderWidth != 0)) {
                pen = new Pen();
                pen.Brush = this.BorderBrush;
                pen.DashStyle = this.BorderDashStyle;
                pen.Thickness = this.BorderWidth;
            }

            Rect rectangle = Rect.Empty;
            var direction = ArrowDirection.Right;
            double width, height;
            double left, top;
            double spacingFromScale;
            ScalePlacement scalePlacement;

            if (this.Orientation == Orientation.Horizontal) {
                width = this.TickMarkExtent.GetPixels(this.ActualWidth);
                height = this.TickMarkAscent.GetPixels(this.ActualHeight);
                left = center.X - (this.ScaleBarExtent / 2) - (width / 2);
                spacingFromScale = this.ScaleOffset.GetPixels(this.ActualHeight);
                scalePlacement = this.ScalePlacement;
                switch (scalePlacement) {
                    case ScalePlacement.Inside:
                        rectangle = new Rect(left, center.Y + (this.ScaleBarAscent / 2) + spacingFromScale, width, height);
                        direction = ArrowDirection.Up;
                        break;
                    case ScalePlacement.Outside:
                        rectangle = new Rect(left, center.Y - (this.ScaleBarAscent / 2) - height - spacingFromScale, width, height);
                        direction = ArrowDirection.Down;
                        break;
                    case ScalePlacement.Overlay:
                        rectangle = new Rect(left, center.Y - (height / 2) - spacingFromScale, width, height);
                        direction = ArrowDirection.Up;
                        break;
                }
            }
            else {
                height = this.TickMarkExtent.GetPixels(this.ActualHeight);
                width = this.TickMarkAscent.GetPixels(this.ActualWidth);
                top = center.Y + (this.ScaleBarExtent / 2) - (height / 2);
                spacingFromScale = this.ScaleOffset.GetPixels(this.ActualWidth);
                scalePlacement = this.ScalePlacement;
                switch (scalePlacement) {
                    case ScalePlacement.Inside:
                        rectangle = new Rect(center.X - (this.ScaleBarAscent / 2) - width - spacingFromScale, top, width, height);
                        direction = ArrowDirection.Right;
                        break;
                    case ScalePlacement.Outside:
                        rectangle = new Rect(center.X + (this.ScaleBarAscent / 2) + spacingFromScale, top, width, height);
                        direction = ArrowDirection.Left;
                        break;
                    case ScalePlacement.Overlay:
                        rectangle = new Rect(center.X - (width / 2) + spacingFromScale, top, width, height);
                        direction = ArrowDirection.Right;
                        break;
                }
            }

            // Calculate translation
            Point translationTargetPoint = new Point(rectangle.Left + (rectangle.Width / 2), rectangle.Top + (rectangle.Height / 2));
            Geometry geometry = null;
            ImageSource imageSource = null;
            Transform transformation = null;
            var tickMarkType = this.TickMarkType;

            switch (tickMarkType) {
                case TickMarkType.Diamond:
                    geometry = MarkerHelper.CreateGeometry(new DiamondCreationArgs(rectangle));
                    break;
                case TickMarkType.Ellipse:
                    geometry = new EllipseGeometry(rectangle);
                    break;
                case TickMarkType.Rectangle:
                    geometry = new RectangleGeometry(rectangle);
                    break;
                case TickMarkType.RoundedRectangle:
                    geometry = new RectangleGeometry(rectangle, 2, 2);
                    break;
                case TickMarkType.SwordBlunt:
                    geometry = MarkerHelper.CreateGeometry(new ArrowCreationArgs(rectangle, TipType.Blunt, direction));
                    break;
                case TickMarkType.SwordSharp:
                    geometry = MarkerHelper.CreateGeometry(new ArrowCreationArgs(rectangle, TipType.Sharp, direction));
                    break;
                case TickMarkType.TriangleBlunt:
                    geometry = MarkerHelper.CreateGeometry(new IsocelesTriangleCreationArgs(rectangle, TipType.Blunt, direction));
                    break;
                case TickMarkType.TriangleSharp:
                    geometry = MarkerHelper.CreateGeometry(new IsocelesTriangleCreationArgs(rectangle, TipType.Sharp, direction));
                    break;
                case TickMarkType.CustomImage:
                    imageSource = this.ImageSource;
                    break;
                case TickMarkType.CustomGeometry:
                    geometry = this.Geometry;
                    if (geometry != null) {
                        Rect bounds = geometry.Bounds;
                        double xTranslation = translationTargetPoint.X - (bounds.Left + (bounds.Width / 2));
                        double yTranslation = translationTargetPoint.Y - (bounds.Top + (bounds.Height / 2));
                        double xScale = rectangle.Width / bounds.Width;
                        double yScale = rectangle.Height / bounds.Height;
                        var transformGroup = new TransformGroup();
                        transformGroup.Children.Add(new TranslateTransform(xTranslation, yTranslation));
                        transformGroup.Children.Add(new ScaleTransform(xScale, yScale, translationTargetPoint.X, translationTargetPoint.Y));
                        transformation = transformGroup;
                    }
                    break;
            }

            double angle = AlgorithmHelper.NormalizeAngle(this.Angle);
            var values = this.GetValues();

            if (values != null) {
                foreach (var value in values) {
                    double extent = this.CalculateExtent(value);

                    // Translate for value placement.
                    drawingContext.PushTransform(this.Orientation == Orientation.Horizontal ? new TranslateTransform(extent, 0.0) : new TranslateTransform(0.0, -extent));
                    try {
                        // Rotate the tick mark.
                        drawingContext.PushTransform(new RotateTransform(angle, translationTargetPoint.X, translationTargetPoint.Y));
                        try {
                            if (transformation != null)
                                drawingContext.PushTransform(transformation);
                            try {
                                // Draw the tick mark
                                if (geometry != null) {
                                    if (this.HasDropShadow)
                                        ShadowHelper.DrawShadow(drawingContext, geometry, 2.0, 2.0, angle);
                                    drawingContext.DrawGeometry(this.Background, pen, geometry);
                                }
                                else if (imageSource != null) {
                                    var imageDrawing = new ImageDrawing(imageSource, new Rect(translationTargetPoint.X - (imageSource.Width / 2), translationTargetPoint.Y - (imageSource.Height / 2), imageSource.Width, imageSource.Height));
                                    drawingContext.DrawDrawing(imageDrawing);
                                }
                            }
                            finally {
                                if (transformation != null)
                                    drawingContext.Pop();
                            }
                        }
                        finally {
                            drawingContext.Pop();
                        }
                    }
                    finally {
                        drawingContext.Pop();
                    }
                }
            }
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Gets or sets the tick mark's ascent.
        /// </summary>
        /// <value>The tick mark's ascent.</value>
        public Unit TickMarkAscent {
            get {
                return (Unit)this.GetValue(TickMarkAscentProperty);
            }
            set {
                this.SetValue(TickMarkAscentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the tick mark's extent.
        /// </summary>
        /// <value>The tick mark's extent.</value>
        public Unit TickMarkExtent {
            get {
                return (Unit)this.GetValue(TickMarkExtentProperty);
            }
            set {
                this.SetValue(TickMarkExtentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of tick mark to be rendered.
        /// </summary>
        /// <value>The type of tick mark to be rendered.</value>
        public TickMarkType TickMarkType {
            get {
                return (TickMarkType)this.GetValue(TickMarkTypeProperty);
            }
            set {
                this.SetValue(TickMarkTypeProperty, value);
            }
        }
    }
}
