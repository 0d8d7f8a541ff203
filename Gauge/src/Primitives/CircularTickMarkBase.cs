namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Represents the base class for all circular gauge tick mark media elements.
    /// </summary>
    [DesignTimeVisible(false)]
    public abstract class CircularTickMarkBase : CircularTickBase
    {
        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;
		
        /// <summary>
        /// Identifies the <see cref="Geometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty;
		
        /// <summary>
        /// Identifies the <see cref="ImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty;

		/// <summary>
		/// Identifies the <see cref="TickMarkAscent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TickMarkAscentProperty;

		/// <summary>
		/// Identifies the <see cref="TickMarkExtent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TickMarkExtentProperty;

        /// <summary>
        /// Identifies the <see cref="TickMarkType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickMarkTypeProperty;

        /// <summary>
        /// Initializes the <see cref="CircularTickMarkBase"/> class.
        /// </summary>
        static CircularTickMarkBase()
		{
			// Register properties
            BackgroundProperty = ScaleBase.BackgroundProperty.AddOwner(typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));
			GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(CircularTickMarkBase));
			ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(CircularTickMarkBase));
			TickMarkAscentProperty = DependencyProperty.Register("TickMarkAscent", typeof(Unit), typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(Unit.Pixel(1d), FrameworkPropertyMetadataOptions.AffectsRender));
			TickMarkExtentProperty = DependencyProperty.Register("TickMarkExtent", typeof(Unit), typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(Unit.Pixel(6d), FrameworkPropertyMetadataOptions.AffectsRender));
            TickMarkTypeProperty = DependencyProperty.Register("TickMarkType", typeof(TickMarkType), typeof(CircularTickMarkBase), new FrameworkPropertyMetadata(TickMarkType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));
		}
		
        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that specifies the background color of the circular tick mark media element.
        /// </summary>
        /// <value>
        /// A <see cref="Brush"/> that specifies the background color of the circular tick mark media element.
        /// </value>
        public Brush Background
        {
            get => (Brush)GetValue(BackgroundProperty);

            set => SetValue(BackgroundProperty, value);
        }

        /// <summary>
		/// Gets or sets a <see cref="Geometry"/> object that represents the pointer's needle.
		/// </summary>
		/// <value>
		/// A <see cref="Geometry"/> object that represents the pointer's needle.
		/// </value>
		public Geometry Geometry
		{
            get => (Geometry)GetValue(GeometryProperty);

            set => SetValue(GeometryProperty, value);
        }

		/// <summary>
		/// Gets or sets an image which represents the pointer's needle.
		/// </summary>
		/// <value>
		/// An image which represents the pointer's needle.
		/// </value>
		public ImageSource ImageSource
		{
            get => (ImageSource)GetValue(ImageSourceProperty);

            set => SetValue(ImageSourceProperty, value);
        }
		
        /// <summary>
		/// Gets the collection of values at which the markers should be drawn.
		/// </summary>
		/// <returns>
		/// The collection of values at which the markers should be drawn.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		protected abstract DoubleCollection GetValues();

        /// <summary>
        /// Renders a tick mark at each of the values returned by <see cref="GetValues"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        protected override void OnRender(DrawingContext drawingContext)
		{
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

            // Things to cache
            var scaleCenter = new Point((ActualWidth / 2), (ActualHeight / 2));
            Pen pen = null;
            var cachedBorderBrush = BorderBrush;
            var cachedBorderWidth = BorderWidth;

            // Draw border
            if ((cachedBorderBrush != null) && (0 != cachedBorderWidth))
            {
                pen = new Pen
                {
                    Brush = cachedBorderBrush,
                    DashStyle = BorderDashStyle,
                    Thickness = cachedBorderWidth
                };
            }

            // Calculate geometry
            var tickMarkAscent = TickMarkAscent.GetPixels(Radius);
            var tickMarkExtent = TickMarkExtent.GetPixels(Radius);
            var bounds = Rect.Empty;
            var scaleOffset = ScaleOffset.GetPixels(Radius);
            switch (ScalePlacement)
            {
                case ScalePlacement.Inside:
                    bounds = new Rect(scaleCenter.X + Radius - ScaleBarExtent - tickMarkExtent - scaleOffset, scaleCenter.Y - (tickMarkAscent / 2.0), tickMarkExtent, tickMarkAscent);
                    break;

                case ScalePlacement.Outside:
                    bounds = new Rect(scaleCenter.X + Radius + scaleOffset, scaleCenter.Y - (tickMarkAscent / 2.0), tickMarkExtent, tickMarkAscent);
                    break;

                case ScalePlacement.Overlay:
                    bounds = new Rect(scaleCenter.X + Radius - (ScaleBarExtent / 2.0) - (tickMarkExtent / 2.0) + scaleOffset, scaleCenter.Y - (tickMarkAscent / 2.0), tickMarkExtent, tickMarkAscent);
                    break;
            }

            var center = new Point(bounds.Left + (bounds.Width / 2.0), bounds.Top + (bounds.Height / 2.0));
            Geometry needle = null;
            ImageSource image = null;
            Transform transform = null;

            switch (TickMarkType)
            {
                case TickMarkType.Diamond:
                    needle = MarkerHelper.CreateGeometry(new DiamondCreationArgs(bounds));
                    break;

                case TickMarkType.Ellipse:
                    needle = new EllipseGeometry(bounds);
                    break;

                case TickMarkType.Rectangle:
                    needle = new RectangleGeometry(bounds);
                    break;

                case TickMarkType.RoundedRectangle:
                    needle = new RectangleGeometry(bounds, 2, 2);
                    break;

                case TickMarkType.SwordBlunt:
                    needle = MarkerHelper.CreateGeometry(new ArrowCreationArgs(bounds, TipType.Blunt, ScalePlacement == ScalePlacement.Outside ? ArrowDirection.Left : ArrowDirection.Right));
                    break;

                case TickMarkType.SwordSharp:
                    needle = MarkerHelper.CreateGeometry(new ArrowCreationArgs(bounds, TipType.Sharp, ScalePlacement == ScalePlacement.Outside ? ArrowDirection.Left : ArrowDirection.Right));
                    break;

                case TickMarkType.TriangleBlunt:
                    needle = MarkerHelper.CreateGeometry(new IsocelesTriangleCreationArgs(bounds, TipType.Blunt, ScalePlacement == ScalePlacement.Outside ? ArrowDirection.Left : ArrowDirection.Right));
                    break;

                case TickMarkType.TriangleSharp:
                    needle = MarkerHelper.CreateGeometry(new IsocelesTriangleCreationArgs(bounds, TipType.Sharp, ScalePlacement == ScalePlacement.Outside ? ArrowDirection.Left : ArrowDirection.Right));
                    break;

                case TickMarkType.CustomImage:
                    image = ImageSource;
                    break;

                case TickMarkType.CustomGeometry:
                    needle = Geometry;
                    break;
            }

            if ((needle != null) && (TickMarkType == TickMarkType.CustomGeometry))
            {
                var needleBounds = needle.Bounds;
                var translateX = center.X - (needleBounds.Left + (needleBounds.Width / 2.0));
                var translateY = center.Y - (needleBounds.Top + (needleBounds.Height / 2.0));
                var scaleX = bounds.Width / needleBounds.Width;
                var scaleY = bounds.Height / needleBounds.Height;
                var group = new TransformGroup();
                group.Children.Add(new TranslateTransform(translateX, translateY));
                group.Children.Add(new ScaleTransform(scaleX, scaleY, center.X, center.Y));
                transform = group;
            }

            // Draw markers
            var angle = AlgorithmHelper.NormalizeAngle(Angle);
            var values = GetValues();
            if (values != null)
            {
                foreach (var value in values)
                {
                    // Draw rotated markers
                    var rotateAngle = CalculateAngle(value);

                    // Rotate to proper value
                    drawingContext.PushTransform(new RotateTransform(rotateAngle, scaleCenter.X, scaleCenter.Y));
                    try
                    {
                        // Rotate to normalized angle until we draw a needle
                        drawingContext.PushTransform(new RotateTransform(angle, center.X, center.Y));
                        try
                        {
                            if (transform != null)
                                drawingContext.PushTransform(transform);
                            try
                            {
                                if (null != needle)
                                {
                                    if (HasDropShadow)
                                    {
                                        // Shadow
                                        ShadowHelper.DrawShadow(drawingContext, needle, 2.0, 2.0, rotateAngle + angle);
                                    }

                                    // Fill
                                    drawingContext.DrawGeometry(Background, pen, needle);
                                }
                                else if (image != null)
                                {
                                    // Fill
                                    var imageDrawing = new ImageDrawing(image, new Rect(center.X - (image.Width / 2.0), center.Y - (image.Height / 2.0), image.Width, image.Height));
                                    drawingContext.DrawDrawing(imageDrawing);
                                }
                            }
                            finally
                            {
                                if (transform != null)
                                    drawingContext.Pop();
                            }
                        }
                        finally
                        {
                            drawingContext.Pop();
                        }
                    }
                    finally
                    {
                        drawingContext.Pop();
                    }
                }
            }

            base.OnRender(drawingContext);
        }

		/// <summary>
		/// Gets or sets the amount of distance the tick mark extends above its center.
		/// </summary>
		/// <value>
		/// The amount of distance the tick mark extends above its center The default is 1:Pixel.
		/// </value>
		public Unit TickMarkAscent
		{
            get => (Unit)GetValue(TickMarkAscentProperty);

            set => SetValue(TickMarkAscentProperty, value);
        }

		/// <summary>
		/// Gets or sets the amount of distance the tick mark extends from its center.
		/// </summary>
		/// <value>
		/// The amount of distance the tick mark extends from its center The default is 6:Pixel.
		/// </value>
		public Unit TickMarkExtent
		{
            get => (Unit)GetValue(TickMarkExtentProperty);

            set => SetValue(TickMarkExtentProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating the <see cref="CircularTickMarkBase"/> media element to render.
        /// </summary>
        /// <value>
        /// A value indicating the <see cref="CircularTickMarkBase"/> media element to render.
        /// </value>
        public TickMarkType TickMarkType
        {
            get => (TickMarkType)GetValue(TickMarkTypeProperty);

            set => SetValue(TickMarkTypeProperty, value);
        }
    }
}
