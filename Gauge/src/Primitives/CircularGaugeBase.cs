/*
 * Draws the frame of a circular gauge, a rim shape with a background shape over it, underneath
 * whatever GaugeBase renders, and hosts a glass overlay element on top. Picking a FrameType writes
 * a matched BackgroundType, RimType and BackgroundRadiusRatio, and OnRender then reads those
 * three: RenderFrameRim paints first, RenderFrameBackground paints over it, and base rendering
 * follows. Both render methods size everything from one radius, the Radius unit resolved against
 * half the smaller of ActualWidth and ActualHeight, and from hubRadius, a thirteenth of that
 * radius. Gradient effects are drawn only when the relevant brush is a SolidColorBrush and the
 * base-class effect flag is set; otherwise the brush is used as a flat fill. The glass element is
 * rebuilt on each GlassType change, kept in both the logical and visual trees, and measured and
 * arranged across the full control.
 */
using System;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
    /// <summary>
    /// Represents the base class for circular gauges.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public abstract class CircularGaugeBase : GaugeBase {

        // Variables
        private CircularGlassEffect glassEffect;

        /// <summary>
        /// Gradient directions shared by both render methods. Primary runs bottom to top and
        /// Secondary runs top to bottom, so a layer drawn with one over a layer drawn with the
        /// other swaps the light and dark sides between the two bands.
        /// </summary>
        private const LinearGradientType PrimaryGradientType = LinearGradientType.BottomToTop;
        private const LinearGradientType SecondaryGradientType = LinearGradientType.TopToBottom;
        /// <summary>
        /// Accent is diagonal and is used for side-lit fills and some inner rim layers. Custom,
        /// right to left, is used only for the effect fill of a custom background geometry.
        /// </summary>
        private const LinearGradientType AccentGradientType = LinearGradientType.BackwardDiagonal;
        private const LinearGradientType CustomGradientType = LinearGradientType.RightToLeft;

        /// <summary>
        /// Identifies the <see cref="BackgroundGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundGeometryProperty = DependencyProperty.Register(nameof(BackgroundGeometry), typeof(Geometry), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="BackgroundImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageSourceProperty = DependencyProperty.Register(nameof(BackgroundImageSource), typeof(ImageSource), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="BackgroundRadiusRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundRadiusRatioProperty = DependencyProperty.Register(nameof(BackgroundRadiusRatio), typeof(double), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(0.7846, FrameworkPropertyMetadataOptions.AffectsRender), ValidateBackgroundRadiusRatio);
        /// <summary>
        /// Identifies the <see cref="BackgroundType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundTypeProperty = DependencyProperty.Register(nameof(BackgroundType), typeof(CircularBackgroundType), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(CircularBackgroundType.CircularOrb, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="FrameType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FrameTypeProperty = DependencyProperty.Register(nameof(FrameType), typeof(CircularFrameType), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(CircularFrameType.CircularOrb, FrameworkPropertyMetadataOptions.AffectsRender, FrameTypeChanged));
        /// <summary>
        /// Identifies the <see cref="GlassType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GlassTypeProperty = DependencyProperty.Register(nameof(GlassType), typeof(CircularGlassType), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(CircularGlassType.None, FrameworkPropertyMetadataOptions.AffectsRender, GlassTypeChanged));
        /// <summary>
        /// Identifies the <see cref="Radius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.RegisterAttached(nameof(Radius), typeof(Unit), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(Unit.Percentage(100d), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits, RadiusChanged), Unit.ValidateIsPositive);
        /// <summary>
        /// Identifies the <see cref="RimGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimGeometryProperty = DependencyProperty.Register(nameof(RimGeometry), typeof(Geometry), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="RimImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimImageSourceProperty = DependencyProperty.Register(nameof(RimImageSource), typeof(ImageSource), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Identifies the <see cref="RimType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimTypeProperty = DependencyProperty.Register(nameof(RimType), typeof(CircularRimType), typeof(CircularGaugeBase), new FrameworkPropertyMetadata(CircularRimType.CircularMediumRim, FrameworkPropertyMetadataOptions.AffectsRender));

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        //  Methods
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        private static bool ValidateBackgroundRadiusRatio(object value) => ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0.0, 1.0);

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularGaugeBase"/> class.
        /// </summary>
        protected CircularGaugeBase() => this.InitializeGlassEffect();

        /// <summary>
        /// Fires only when FrameType actually changes, so the default CircularOrb frame never runs
        /// UpdateBackgroundAndRim. The registered defaults of BackgroundType, RimType and
        /// BackgroundRadiusRatio already hold the CircularOrb combination, with the ratio given to
        /// four places.
        /// </summary>
        private static void FrameTypeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            if (sender is CircularGaugeBase circularGaugeBase)
                circularGaugeBase.UpdateBackgroundAndRim();
        }

        /// <summary>
        /// The glass element takes its type only through its constructor here, so a new GlassType
        /// means building a new element rather than updating the existing one.
        /// </summary>
        private static void GlassTypeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            if (sender is CircularGaugeBase circularGaugeBase)
                circularGaugeBase.InitializeGlassEffect();
        }

        /// <summary>
        /// A new radius changes the pixel value that relative units resolve against, so the unit
        /// bases are recomputed. AffectsArrange and AffectsRender in the metadata request the
        /// relayout and repaint. Because the property inherits, descendants see the value too, but
        /// this callback acts only when the sender is a CircularGaugeBase.
        /// </summary>
        private static void RadiusChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            if (sender is CircularGaugeBase circularGaugeBase)
                circularGaugeBase.UpdateUnitBases();
        }

        /// <summary>
        /// Maps one frame choice onto three independent properties by setting them as local values.
        /// Any BackgroundType, RimType or BackgroundRadiusRatio set before the frame change is
        /// overwritten, while one set afterwards stands until the next FrameType change. Each
        /// assignment raises its own change notification and, through AffectsRender, a render
        /// request. A FrameType value without a case leaves all three as they were. Every ratio
        /// below lies in 0..1, so ValidateBackgroundRadiusRatio accepts it.
        /// </summary>
        private void UpdateBackgroundAndRim() {
            switch (this.FrameType) {
                // No frame: both parts are switched off, so both render methods return right after
                // their null checks. A ratio of 0 means any background type chosen later is drawn
                // with a zero radius until the ratio is set again.
                case CircularFrameType.None:
                    this.BackgroundType = CircularBackgroundType.None;
                    this.RimType = CircularRimType.None;
                    this.BackgroundRadiusRatio = 0.0;
                    break;
                // Several frames share a background or rim look and differ only in pairing and
                // ratio. For example, ClippedRectangle and CircularDarkEdge use the same
                // background and ratio but different rims.
                case CircularFrameType.ClippedRectangle:
                    this.BackgroundType = CircularBackgroundType.CircularDarkEdge;
                    this.RimType = CircularRimType.ClippedRectangle;
                    this.BackgroundRadiusRatio = 0.9076923076923077;
                    break;
                case CircularFrameType.CircularGear:
                    this.BackgroundType = CircularBackgroundType.CircularSideGradient;
                    this.RimType = CircularRimType.CircularGearRim;
                    this.BackgroundRadiusRatio = 0.8615384615384616;
                    break;
                case CircularFrameType.SemicircularClippedRectangle:
                    this.BackgroundType = CircularBackgroundType.SemicircularTopGradient;
                    this.RimType = CircularRimType.SemicircularClippedRectangle;
                    this.BackgroundRadiusRatio = 0.8961538461538462;
                    break;
                case CircularFrameType.CircularDarkEdge:
                    this.BackgroundType = CircularBackgroundType.CircularDarkEdge;
                    this.RimType = CircularRimType.CircularNoRimSideGradient;
                    this.BackgroundRadiusRatio = 0.9076923076923077;
                    break;
                case CircularFrameType.FanRoundedRectangle:
                    this.BackgroundType = CircularBackgroundType.FanSideGradient;
                    this.RimType = CircularRimType.FanRoundedRectangle;
                    this.BackgroundRadiusRatio = 0.9115384615384615;
                    break;
                case CircularFrameType.SemicircularThickRim:
                    this.BackgroundType = CircularBackgroundType.SemicircularOrb;
                    this.RimType = CircularRimType.SemicircularThickRim;
                    this.BackgroundRadiusRatio = 0.9076923076923077;
                    break;
                case CircularFrameType.CircularTopGradient:
                    this.BackgroundType = CircularBackgroundType.CircularTopGradient;
                    this.RimType = CircularRimType.CircularNoRimMediumGradient;
                    this.BackgroundRadiusRatio = 0.9538461538461539;
                    break;
                case CircularFrameType.CircularEclipseShade:
                    this.BackgroundType = CircularBackgroundType.CircularEclipseShade;
                    this.RimType = CircularRimType.CircularNoRimMediumGradient;
                    this.BackgroundRadiusRatio = 0.9538461538461539;
                    break;
                case CircularFrameType.SemicircularRoundedRectangle:
                    this.BackgroundType = CircularBackgroundType.SemicircularSideGradient;
                    this.RimType = CircularRimType.SemicircularRoundedRectangle;
                    this.BackgroundRadiusRatio = 0.8961538461538462;
                    break;
                case CircularFrameType.RoundedRectangle:
                    this.BackgroundType = CircularBackgroundType.CircularTopGradient;
                    this.RimType = CircularRimType.RoundedRectangle;
                    this.BackgroundRadiusRatio = 0.9076923076923077;
                    break;
                case CircularFrameType.CircularThickRim:
                    this.BackgroundType = CircularBackgroundType.CircularSideGradient;
                    this.RimType = CircularRimType.CircularThickRim;
                    this.BackgroundRadiusRatio = 0.8769230769230769;
                    break;
                // Same combination as the registered defaults, so switching back to CircularOrb
                // restores the initial look.
                case CircularFrameType.CircularOrb:
                    this.BackgroundType = CircularBackgroundType.CircularOrb;
                    this.RimType = CircularRimType.CircularMediumRim;
                    this.BackgroundRadiusRatio = 0.7846153846153846;
                    break;
                case CircularFrameType.CircularThickRimEclipse:
                    this.BackgroundType = CircularBackgroundType.CircularEclipseShade;
                    this.RimType = CircularRimType.CircularThinRim;
                    this.BackgroundRadiusRatio = 0.8615384615384616;
                    break;
                case CircularFrameType.FanClippedRectangle:
                    this.BackgroundType = CircularBackgroundType.FanTopGradient;
                    this.RimType = CircularRimType.FanClippedRectangle;
                    this.BackgroundRadiusRatio = 0.9115384615384615;
                    break;
                case CircularFrameType.SemicircularThinRim:
                    this.BackgroundType = CircularBackgroundType.SemicircularSideGradient;
                    this.RimType = CircularRimType.SemicircularThinRim;
                    this.BackgroundRadiusRatio = 0.9538461538461539;
                    break;
            }
        }

        /// <summary>
        /// Called from the constructor and on each GlassType change. The old element is detached
        /// from the visual and logical trees before the new one is attached, so the gauge never
        /// holds two glass children and the old element can be parented elsewhere. The new element
        /// joins the logical tree before the visual tree.
        /// </summary>
        private void InitializeGlassEffect() {
            // Null on the first call from the constructor, when there is nothing to detach.
            if (this.glassEffect != null) {
                ((IVisualParent)this).RemoveVisualChild(this.glassEffect);
                ((ILogicalParent)this).RemoveLogicalChild(this.glassEffect);
            }
            this.glassEffect = new CircularGlassEffect(this.GlassType);
            ((ILogicalParent)this).AddLogicalChild(this.glassEffect);
            ((IVisualParent)this).AddVisualChild(this.glassEffect);
            // Given a ZIndex of 100 through GaugeElement so it can sort above gauge children that
            // have lower values.
            GaugeElement.SetZIndex(this.glassEffect, 100);
        }
        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The arranging position and size of this element's rendering is calculated using the content bounding box of visual children.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize) {
            // Gives the glass the whole final rectangle from the origin, the same area the rim and
            // background center on, before layout is handed to the base implementation.
            if (this.glassEffect != null)
                this.glassEffect.Arrange(new Rect(new Point(0.0, 0.0), finalSize));
            return base.ArrangeOverride(finalSize);
        }
        /// <summary>
        /// Gets or sets the <see cref="Geometry"/> to use for the background when the property is set to Custom.
        /// </summary>
        public Geometry BackgroundGeometry {
            // Read only when BackgroundType is CustomBackgroundGeometry. Its bounds are moved and
            // stretched at render time, so the geometry's own position and size do not matter,
            // only its shape.
            get => (Geometry)this.GetValue(CircularGaugeBase.BackgroundGeometryProperty);
            set => this.SetValue(CircularGaugeBase.BackgroundGeometryProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="ImageSource"/> to use for the background when the property is set to Custom.
        /// </summary>
        public ImageSource BackgroundImageSource {
            // Read only for CustomBackgroundImage, where it is stretched into a square inscribed
            // in the background circle.
            get => (ImageSource)this.GetValue(CircularGaugeBase.BackgroundImageSourceProperty);
            set => this.SetValue(CircularGaugeBase.BackgroundImageSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the radius ratio of the background.
        /// </summary>
        public double BackgroundRadiusRatio {
            // Fraction of the resolved radius used for the background shape, 0 to 1 inclusive. A
            // value outside that range fails the validation callback, and SetValue throws.
            get => (double)this.GetValue(CircularGaugeBase.BackgroundRadiusRatioProperty);
            set => this.SetValue(CircularGaugeBase.BackgroundRadiusRatioProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="CircularBackgroundType"/> to display.
        /// </summary>
        public CircularBackgroundType BackgroundType {
            get => (CircularBackgroundType)this.GetValue(CircularGaugeBase.BackgroundTypeProperty);
            set => this.SetValue(CircularGaugeBase.BackgroundTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="CircularFrameType"/> to display.
        /// </summary>
        public CircularFrameType FrameType {
            get => (CircularFrameType)this.GetValue(CircularGaugeBase.FrameTypeProperty);
            set => this.SetValue(CircularGaugeBase.FrameTypeProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="Unit"/> indicating the circular gauge radius.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> from which the property value is read.</param>
        /// <returns>The radius unit.</returns>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static Unit GetRadius(DependencyObject obj) {
            // Works on any DependencyObject. Because the property inherits, an element without a
            // local value reads the nearest ancestor's radius or the 100 percent default.
            if (obj == null) throw new System.ArgumentNullException("obj");
            return (Unit)obj.GetValue(CircularGaugeBase.RadiusProperty);
        }

        /// <summary>
        /// Gets or sets the <see cref="CircularGlassType"/> to display on top of the gauge effects.
        /// </summary>
        public CircularGlassType GlassType {
            get => (CircularGlassType)this.GetValue(CircularGaugeBase.GlassTypeProperty);
            set => this.SetValue(CircularGaugeBase.GlassTypeProperty, value);
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.IEnumerator"/> of the logical child elements of this element.
        /// </summary>
        protected override System.Collections.IEnumerator LogicalChildren => LogicalTreeHelperExtended.Merge(new object[] { base.LogicalChildren, this.glassEffect });

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="FrameworkElement"/>-derived class.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            // Measures the glass with the same available size the gauge receives. The glass does
            // not affect the size returned, which comes from the base implementation alone.
            if (this.glassEffect != null)
                this.glassEffect.Measure(availableSize);
            return base.MeasureOverride(availableSize);
        }
        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext) {
            // Order matters: the rim is painted first and the background over it, so the rim shows
            // only outside the background's radius. Whatever the base class draws lands on top of
            // both.
            this.RenderFrameRim(drawingContext);
            this.RenderFrameBackground(drawingContext);
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Gets or sets the <see cref="Unit"/> indicating the circular gauge radius.
        /// </summary>
        public Unit Radius {
            get => (Unit)this.GetValue(CircularGaugeBase.RadiusProperty);
            set => this.SetValue(CircularGaugeBase.RadiusProperty, value);
        }

        /// <summary>
        /// Draws the background shape chosen by BackgroundType, centered in the control, with a
        /// radius equal to the resolved Radius times BackgroundRadiusRatio. Each case builds its
        /// geometry first. It then fills that geometry with Background as is when effects are off
        /// or Background is not a SolidColorBrush; otherwise it builds frozen gradient brushes from
        /// the solid color and layers them. Virtual, so a derived gauge can replace the drawing;
        /// OnRender calls it after RenderFrameRim.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected virtual void RenderFrameBackground(DrawingContext drawingContext) {
            // Null is rejected up front, since every draw below dereferences the context.
            if (drawingContext == null) throw new System.ArgumentNullException(nameof(drawingContext));
            // Returns before any geometry or brush is built; this is the state a None frame leaves
            // behind.
            if (this.BackgroundType == CircularBackgroundType.None) return;
            // Center of the actual size, for example (100, 75) for a 200 by 150 control.
            Point center = new Point(this.ActualWidth / 2.0, this.ActualHeight / 2.0);
            // Half the smaller side is the largest radius that fits both dimensions, and the
            // Radius unit, 100 percent by default, is resolved against it. A 200 by 150 control
            // gives a base of 75.
            double radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2.0, this.ActualHeight / 2.0));
            // Stroke widths scale with this value. A resolved radius of 65 gives a hubRadius of 5
            // and pens of 5 * 0.3 = 1.5 pixels.
            double hubRadius = radius / 13.0;
            double circleRadius = 0.0;
            bool backgroundEffectEnabled = false;
            Color gaugeColor = Colors.Transparent;
            // Effects need a single color to derive shades from, so they are enabled only for a
            // SolidColorBrush. With any other brush, backgroundEffectEnabled stays false and
            // gaugeColor stays transparent, and the flat branch draws Background as given; a null
            // Background fills nothing.
            SolidColorBrush solidColorBrush = this.Background as SolidColorBrush;
            if (solidColorBrush != null) {
                backgroundEffectEnabled = this.IsBackgroundEffectEnabled;
                gaugeColor = solidColorBrush.Color;
            }
            // Assigned only by the circle-based cases; the fan and semicircle cases use their own
            // locals.
            Geometry circle;

            // Any BackgroundType value not listed below draws nothing.
            switch (this.BackgroundType) {
                // Dark edge: a radial gradient centered on the circle with a radius of 0.6, larger
                // than the circle's own 0.5 in relative units. At the rim the gradient offset is
                // therefore 0.5 / 0.6 ≈ 0.83, between the 0.65 stop and black, so the edge darkens
                // without reaching black. A 1 pixel black pen outlines the circle.
                case CircularBackgroundType.CircularDarkEdge: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    circle = new EllipseGeometry(center, circleRadius, circleRadius);
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, circle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.5);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 0.6;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 2f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 1f), 0.65));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
                    // Freezing makes the brush read-only and spares WPF from tracking changes to
                    // it. CanFreeze is checked first because Freeze throws on a brush that cannot
                    // be frozen.
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    drawingContext.DrawGeometry(gradientBrush, new Pen(Brushes.Black, 1.0), circle);
                    break;
                }
                // Eclipse shade: three layers. A bottom-to-top linear fill covers the circle, the
                // same brush fills a half-radius orb in the upper half, and a radial gradient lit
                // from a quarter down is drawn over the full circle with a pen of 0.3 hubRadius.
                case CircularBackgroundType.CircularEclipseShade: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    circle = new EllipseGeometry(center, circleRadius, circleRadius);
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, circle);
                        break;
                    }
                    // Created once and reused for both the full circle and the orb.
                    Brush shadeBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 5f), PrimaryGradientType);
                    if (shadeBrush.CanFreeze)
                        shadeBrush.Freeze();
                    drawingContext.DrawGeometry(shadeBrush, null, circle);
                    // For example, a circleRadius of 52 gives an orb of radius 26 centered 26
                    // above the gauge center, so the orb spans from the circle's top edge down to
                    // the center.
                    circleRadius /= 2.0;
                    Geometry orb = new EllipseGeometry(new Point(center.X, center.Y - circleRadius), circleRadius, circleRadius);
                    drawingContext.DrawGeometry(shadeBrush, null, orb);
                    // Drawn last over the full circle, so it covers both earlier layers; how much
                    // of them shows through depends on the stop colors that ColorHelper returns.
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 2.5f, 50), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 7f, 50), 0.3));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f, 100), 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    // The pen gets its own bottom-to-top brush, running from the plain color to a
                    // colorized variant, and the brush is frozen separately.
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(gaugeColor, ColorHelper.Colorize(gaugeColor, 7f, 100), PrimaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, circle);
                    break;
                }
                // Orb: the highlight origin sits at (0.65, 0.35) of the bounding box, right of and
                // above the middle. The gradient starts as white with alpha 170 so the base color
                // shows through, passes the plain color at 0.65, and reaches black at 1.0. With a
                // gradient radius of 0.8, points beyond that distance from the origin take the
                // last stop's black.
                case CircularBackgroundType.CircularOrb: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    circle = new EllipseGeometry(center, circleRadius, circleRadius);
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, circle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.65, 0.35);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 0.8;
                    gradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(170, 255, 255, 255), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 0.65));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    drawingContext.DrawGeometry(gradientBrush, new Pen(Brushes.Black, 1.0), circle);
                    break;
                }
                // Side gradient: a diagonal white-to-color linear fill with a top-to-bottom pen is
                // drawn first. A radial gradient lit from the upper right (0.75, 0.25) is then
                // drawn over the same circle without a pen.
                case CircularBackgroundType.CircularSideGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    circle = new EllipseGeometry(center, circleRadius, circleRadius);
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, circle);
                        break;
                    }
                    Brush fillBrush = LinearGradientBrushExtension.CreateBrush(Colors.White, gaugeColor, AccentGradientType);
                    if (fillBrush.CanFreeze)
                        fillBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(gaugeColor, ColorHelper.Colorize(gaugeColor, 7f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(fillBrush, pen, circle);
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.75, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 2.5f, 200), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 7f, 200), 0.3));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    drawingContext.DrawGeometry(gradientBrush, null, circle);
                    break;
                }
                // Top gradient: a single radial fill lit from a quarter of the way down the center
                // line, with stops at 0, 0.5 and 1.0, outlined by a top-to-bottom pen.
                case CircularBackgroundType.CircularTopGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    circle = new EllipseGeometry(center, circleRadius, circleRadius);
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, circle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(gaugeColor, 2f), ColorHelper.Colorize(gaugeColor, 0f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, circle);
                    break;
                }
                // Custom geometry: the user's geometry is moved so the center of its Bounds lands
                // on the gauge center, then scaled about that center to a 2 * circleRadius box in
                // each axis, so a non-square geometry is stretched. For example, Bounds (10, 10,
                // 20, 40), center (100, 75) and circleRadius 50 give a translate of (80, 45) and a
                // scale of (5, 2.5).
                case CircularBackgroundType.CustomBackgroundGeometry: {
                    circle = this.BackgroundGeometry;
                    // Returns before PushTransform, so no push is left waiting for a Pop.
                    if (circle == null) return;
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    Rect bounds = circle.Bounds;
                    double translateX = center.X - (bounds.Left + bounds.Width / 2.0);
                    double translateY = center.Y - (bounds.Top + bounds.Height / 2.0);
                    double scaleX = (circleRadius * 2.0) / bounds.Width;
                    double scaleY = (circleRadius * 2.0) / bounds.Height;
                    // TransformGroup applies its children in order: the translate first, then the
                    // scale about the gauge center, which is where the translated shape now sits.
                    TransformGroup group = new TransformGroup();
                    group.Children.Add(new TranslateTransform(translateX, translateY));
                    group.Children.Add(new ScaleTransform(scaleX, scaleY, center.X, center.Y));
                    drawingContext.PushTransform(group);
                    Brush fillBrush;
                    if (!backgroundEffectEnabled) {
                        fillBrush = this.Background;
                    }
                    else {
                        fillBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), CustomGradientType);
                        if (fillBrush.CanFreeze)
                            fillBrush.Freeze();
                    }
                    // Pop runs in finally, so the push stays balanced even if DrawGeometry throws;
                    // otherwise the transform would remain on the context for the rest of the
                    // rendering.
                    try {
                        drawingContext.DrawGeometry(fillBrush, null, circle);
                    } finally {
                        drawingContext.Pop();
                    }
                    break;
                }
                // Custom image: stretched into a square of side 1.414 * circleRadius centered on
                // the gauge, which is a square inscribed in the background circle. For example, a
                // circleRadius of 50 gives a 70.7 pixel square whose corners lie about 50 pixels
                // from the center. The image is not clipped to the circle and uses no effect
                // colors.
                case CircularBackgroundType.CustomBackgroundImage: {
                    if (this.BackgroundImageSource == null) return;
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    ImageDrawing imageDrawing = new ImageDrawing(this.BackgroundImageSource, new Rect(center.X - (1.414 * circleRadius) / 2.0, center.Y - (1.414 * circleRadius) / 2.0, 1.414 * circleRadius, 1.414 * circleRadius));
                    drawingContext.DrawDrawing(imageDrawing);
                    break;
                }
                // Fan side: uses the same stops and pen as the fan top case, except that the
                // radial origin sits at the upper left (0.25, 0.25) instead of at (0.5, 0.25).
                case CircularBackgroundType.FanSideGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    // FanShape receives only the center and the radius; the fan's outline comes
                    // from that type.
                    Geometry fan = ShapeGeometryFactory.CreateGeometry(new FanShape(center, circleRadius));
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, fan);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.25, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(gaugeColor, 2f), ColorHelper.Colorize(gaugeColor, 0f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, fan);
                    break;
                }
                // Fan top: the same stops and pen as the circular top gradient, applied to the fan
                // geometry.
                case CircularBackgroundType.FanTopGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    Geometry fan = ShapeGeometryFactory.CreateGeometry(new FanShape(center, circleRadius));
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, fan);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(gaugeColor, 2f), ColorHelper.Colorize(gaugeColor, 0f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, fan);
                    break;
                }
                // Semicircular orb: a top-lit radial fill with no outline pen, unlike the two
                // semicircular cases that follow.
                case CircularBackgroundType.SemicircularOrb: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    Geometry semicircle = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, circleRadius));
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, semicircle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    drawingContext.DrawGeometry(gradientBrush, null, semicircle);
                    break;
                }
                // Semicircular side: the upper-left-lit variant of the semicircular top case
                // below. Both draw with a top-to-bottom pen of 0.3 hubRadius.
                case CircularBackgroundType.SemicircularSideGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    Geometry semicircle = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, circleRadius));
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, semicircle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.25, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(gaugeColor, 2f), ColorHelper.Colorize(gaugeColor, 0f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, semicircle);
                    break;
                }
                case CircularBackgroundType.SemicircularTopGradient: {
                    circleRadius = radius * this.BackgroundRadiusRatio;
                    Geometry semicircle = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, circleRadius));
                    if (!backgroundEffectEnabled) {
                        drawingContext.DrawGeometry(this.Background, null, semicircle);
                        break;
                    }
                    RadialGradientBrush gradientBrush = new RadialGradientBrush();
                    gradientBrush.GradientOrigin = gradientBrush.Center = new Point(0.5, 0.25);
                    gradientBrush.RadiusX = gradientBrush.RadiusY = 1.0;
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(gaugeColor, 5f), 0.0));
                    gradientBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(gaugeColor, 3f), 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(gaugeColor, 1.0));
                    if (gradientBrush.CanFreeze)
                        gradientBrush.Freeze();
                    Pen pen = new Pen();
                    pen.Brush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(gaugeColor, 2f), ColorHelper.Colorize(gaugeColor, 0f), SecondaryGradientType);
                    if (pen.Brush.CanFreeze)
                        pen.Brush.Freeze();
                    pen.Thickness = hubRadius * 0.3;
                    drawingContext.DrawGeometry(gradientBrush, pen, semicircle);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the rim chosen by RimType at the full resolved radius, before the background is
        /// painted over it. Most effect cases stack concentric layers, each smaller by a multiple
        /// of hubRadius and mostly alternating between bottom-to-top and top-to-bottom gradients of
        /// the rim color, so each gradient shows only in the band between one layer and the next.
        /// The color comes from RimBrush when it is a SolidColorBrush and IsRimEffectEnabled is
        /// set; otherwise the outer geometry is filled flat with RimBrush. Virtual, so derived
        /// gauges can draw their own rim.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        protected virtual void RenderFrameRim(DrawingContext drawingContext) {
            if (drawingContext == null) throw new System.ArgumentNullException(nameof(drawingContext));
            // Returns before any geometry is built for a rim that is switched off.
            if (this.RimType == CircularRimType.None) return;
            Point center = new Point(this.ActualWidth / 2.0, this.ActualHeight / 2.0);
            // Same radius resolution as the background, so BackgroundRadiusRatio is a fraction of
            // exactly this value. A resolved radius of 65 gives a hubRadius of 5, the unit behind
            // every ring width below.
            double radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2.0, this.ActualHeight / 2.0));
            double hubRadius = radius / 13.0;
            bool rimEffectEnabled = false;
            Color gaugeColor = Colors.Transparent;
            // Colors come from RimBrush, not from Background, so rim and background effects are
            // enabled independently.
            SolidColorBrush solidColorBrush = this.RimBrush as SolidColorBrush;
            if (solidColorBrush != null) {
                rimEffectEnabled = this.IsRimEffectEnabled;
                gaugeColor = solidColorBrush.Color;
            }
            // Declared outside the switch and reused by the cases; each case assigns these before
            // reading them.
            Geometry geometry;
            Brush rimBrush;
            Brush innerBrush;
            double innerRadius;
            double cornerRadius;

            // Any RimType value not listed below draws nothing.
            switch (this.RimType) {
                // Gear: a GearShape outline over the full radius square with a fixed notch depth
                // of 5 pixels that does not scale with the radius. With effects on, a disc of
                // radius - 3 is drawn first, then the gear over it with a 1 pixel pen of the plain
                // color, then an inner disc of radius - 1.6 hubRadius. A radius of 65 gives discs
                // of 62 and 57.
                case CircularRimType.CircularGearRim: {
                    double notchDepth = 5.0;
                    geometry = ShapeGeometryFactory.CreateGeometry(new GearShape(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0), notchDepth, 12));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    // radius - (5 - 2) = radius - 3. The disc is drawn before the gear, so the
                    // gear and its pen paint over it.
                    innerRadius = radius - (notchDepth - 2.0);
                    Geometry innerCircle = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, innerCircle);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, new Pen(new SolidColorBrush(gaugeColor), 1.0), geometry);
                    innerRadius = radius - hubRadius * 1.6;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                }
                // Medium rim: three discs of radius, radius - 0.6 hubRadius and radius - 0.8
                // hubRadius, with Primary, Secondary and Primary gradients. A radius of 65 gives
                // 65, 62 and 61, leaving visible bands of 3 and 1 pixels outside the innermost
                // disc.
                case CircularRimType.CircularMediumRim:
                    geometry = new EllipseGeometry(center, radius, radius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.6;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 1f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                // A single disc with a diagonal gradient, with the Reflect spread method passed to
                // the brush factory as an int.
                case CircularRimType.CircularNoRimMediumGradient:
                    geometry = new EllipseGeometry(center, radius, radius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 5f), ColorHelper.Desaturate(gaugeColor, 2f), AccentGradientType, (int)GradientSpreadMethod.Reflect);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                case CircularRimType.CircularNoRimSideGradient:
                    geometry = new EllipseGeometry(center, radius, radius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                // Thick rim: discs of radius, radius - 0.8 hubRadius and radius - 1.2 hubRadius
                // with Primary, Secondary and diagonal gradients; a radius of 65 gives 65, 61 and
                // 59.
                case CircularRimType.CircularThickRim:
                    geometry = new EllipseGeometry(center, radius, radius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 1.2;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 1f), AccentGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                // Thin rim: discs of radius, radius - 0.4 hubRadius and radius - 1.2 hubRadius; a
                // radius of 65 gives 65, 63 and 59. The middle layer uses a reflected diagonal
                // gradient, and the inner layer a bottom-to-top gradient of the same two colors.
                case CircularRimType.CircularThinRim:
                    geometry = new EllipseGeometry(center, radius, radius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.4;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 2f), ColorHelper.Desaturate(gaugeColor, 1f), AccentGradientType, (int)GradientSpreadMethod.Reflect);
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 1.2;
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 2f), ColorHelper.Desaturate(gaugeColor, 1f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                // Clipped rectangle: a square of side 2 * radius with corner sizes of 0.2 * radius
                // for both axes. A radius of 65 gives a 130 pixel square with 13 pixel corners,
                // and the inset square uses an innerRadius of 64 with 12.8 pixel corners.
                case CircularRimType.ClippedRectangle:
                    cornerRadius = radius * 2.0 * 0.1;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0), cornerRadius, cornerRadius, true));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    // rimBrush is kept after filling the outer shape because it is reused for the
                    // outer circle below.
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.1;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0), cornerRadius, cornerRadius, true));
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    // After the two squares, circles of radius and innerRadius repeat the same
                    // pair of brushes, so the round part gets its own band of 0.2 hubRadius, 1
                    // pixel at a radius of 65.
                    geometry = new EllipseGeometry(center, radius, radius);
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                // Custom rim geometry: fitted like the custom background, but to a 2 * radius box
                // with no ratio applied. The effect version uses a single bottom-to-top gradient.
                case CircularRimType.CustomRimGeometry: {
                    geometry = this.RimGeometry;
                    // Returns before any transform is pushed.
                    if (geometry == null) return;
                    Rect rect = geometry.Bounds;
                    double translateX = center.X - (rect.Left + rect.Width / 2.0);
                    double translateY = center.Y - (rect.Top + rect.Height / 2.0);
                    double scaleX = (radius * 2.0) / rect.Width;
                    double scaleY = (radius * 2.0) / rect.Height;
                    TransformGroup group = new TransformGroup();
                    group.Children.Add(new TranslateTransform(translateX, translateY));
                    group.Children.Add(new ScaleTransform(scaleX, scaleY, center.X, center.Y));
                    drawingContext.PushTransform(group);
                    if (!rimEffectEnabled) {
                        rimBrush = this.RimBrush;
                    }
                    else {
                        rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 4f), PrimaryGradientType);
                        if (rimBrush.CanFreeze)
                            rimBrush.Freeze();
                    }
                    // Pop runs in finally, so the pushed transform cannot spill into the
                    // background and base rendering that follow.
                    try {
                        drawingContext.DrawGeometry(rimBrush, null, geometry);
                    } finally {
                        drawingContext.Pop();
                    }
                    break;
                }
                // Custom image: the rectangle starts at the center minus half the actual size,
                // which is the control's origin, so the image is stretched over the whole control
                // regardless of Radius.
                case CircularRimType.CustomRimImage: {
                    if (this.RimImageSource == null) return;
                    ImageDrawing imageDrawing = new ImageDrawing(this.RimImageSource, new Rect(center.X - (this.ActualWidth / 2.0), center.Y - (this.ActualHeight / 2.0), this.ActualWidth, this.ActualHeight));
                    drawingContext.DrawDrawing(imageDrawing);
                    break;
                }
                // Fan clipped rectangle: starts at the top of the radius square with a height of 2
                // * radius * 2 / 3, so it ends radius / 3 below the center, with corners of 0.14 *
                // radius. An inset rectangle at radius - 0.2 hubRadius goes over it, then fans of
                // radius - 0.6 and radius - 0.8 hubRadius with the outer and inner brushes. A
                // radius of 65 gives a 130 by 86.7 rectangle with 9.1 pixel corners and fans of 62
                // and 61.
                case CircularRimType.FanClippedRectangle:
                    cornerRadius = radius * 2.0 * 0.07;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0 * 2.0 / 3.0), cornerRadius, cornerRadius, true));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.07;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0 * 2.0 / 3.0), cornerRadius, cornerRadius, true));
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.6;
                    geometry = ShapeGeometryFactory.CreateGeometry(new FanShape(center, innerRadius));
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = ShapeGeometryFactory.CreateGeometry(new FanShape(center, innerRadius));
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                // Fan rounded rectangle: the same layering as the fan clipped rectangle, but with
                // RectangleGeometry rounded corners of 0.2 * radius, 13 pixels at a radius of 65
                // and 12.8 for the 64 pixel inset.
                case CircularRimType.FanRoundedRectangle:
                    cornerRadius = radius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0 * 2.0 / 3.0), cornerRadius, cornerRadius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0 * 2.0 / 3.0), cornerRadius, cornerRadius);
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.6;
                    geometry = ShapeGeometryFactory.CreateGeometry(new FanShape(center, innerRadius));
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = ShapeGeometryFactory.CreateGeometry(new FanShape(center, innerRadius));
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                case CircularRimType.None:
                    return;
                // Rounded rectangle: the full square with rounded corners of 0.2 * radius, then an
                // inset square, then circles of radius and innerRadius repeating the pair, as in
                // the clipped rectangle case.
                case CircularRimType.RoundedRectangle:
                    cornerRadius = radius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0), cornerRadius, cornerRadius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0), cornerRadius, cornerRadius);
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 0f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    geometry = new EllipseGeometry(center, radius, radius);
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    geometry = new EllipseGeometry(center, innerRadius, innerRadius);
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                // Semicircular clipped rectangle: the height is 1.5 * radius, ending half a radius
                // below the center, with corners of 0.14 * radius. Over the inset rectangle,
                // semicircles of radius - 0.8 hubRadius and radius - hubRadius carry the rim and
                // inner brushes. A radius of 65 gives a 130 by 97.5 rectangle and semicircles of
                // 61 and 60.
                case CircularRimType.SemicircularClippedRectangle:
                    cornerRadius = radius * 2.0 * 0.07;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0 * 0.75), cornerRadius, cornerRadius, true));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.07;
                    geometry = ShapeGeometryFactory.CreateGeometry(new ClippedRectangleShape(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0 * 0.75), cornerRadius, cornerRadius, true));
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, innerRadius));
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 1.0;
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, innerRadius));
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                // Semicircular rounded rectangle: the same layers as the clipped variant, using
                // RectangleGeometry with corners of 0.2 * radius.
                case CircularRimType.SemicircularRoundedRectangle:
                    cornerRadius = radius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - radius, center.Y - radius, radius * 2.0, radius * 2.0 * 0.75), cornerRadius, cornerRadius);
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.2;
                    cornerRadius = innerRadius * 2.0 * 0.1;
                    geometry = new RectangleGeometry(new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2.0, innerRadius * 2.0 * 0.75), cornerRadius, cornerRadius);
                    innerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (innerBrush.CanFreeze)
                        innerBrush.Freeze();
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, innerRadius));
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 1.0;
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, innerRadius));
                    drawingContext.DrawGeometry(innerBrush, null, geometry);
                    break;
                // Semicircular thick rim: a full-radius semicircle and one of radius - 0.8
                // hubRadius, with gradients in opposite directions; 65 and 61 at a radius of 65.
                case CircularRimType.SemicircularThickRim:
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, radius));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    innerRadius = radius - hubRadius * 0.8;
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, innerRadius));
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), SecondaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
                // Semicircular thin rim: a single bottom-to-top semicircle.
                case CircularRimType.SemicircularThinRim:
                    geometry = ShapeGeometryFactory.CreateGeometry(new SemicircleShape(center, radius));
                    if (!rimEffectEnabled) {
                        drawingContext.DrawGeometry(this.RimBrush, null, geometry);
                        break;
                    }
                    rimBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(gaugeColor, 3f), ColorHelper.Desaturate(gaugeColor, 2f), PrimaryGradientType);
                    if (rimBrush.CanFreeze)
                        rimBrush.Freeze();
                    drawingContext.DrawGeometry(rimBrush, null, geometry);
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Geometry"/> to use for the rim when the property is set to Custom.
        /// </summary>
        public Geometry RimGeometry {
            get => (Geometry)this.GetValue(CircularGaugeBase.RimGeometryProperty);
            set => this.SetValue(CircularGaugeBase.RimGeometryProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="ImageSource"/> to use for the rim when the property is set to Custom.
        /// </summary>
        public ImageSource RimImageSource {
            get => (ImageSource)this.GetValue(CircularGaugeBase.RimImageSourceProperty);
            set => this.SetValue(CircularGaugeBase.RimImageSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="CircularRimType"/> to display.
        /// </summary>
        public CircularRimType RimType {
            get => (CircularRimType)this.GetValue(CircularGaugeBase.RimTypeProperty);
            set => this.SetValue(CircularGaugeBase.RimTypeProperty, value);
        }

        /// <summary>
        /// Sets the <see cref="Unit"/> indicating the circular gauge radius.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> on which the property value is set.</param>
        /// <param name="value">The radius unit.</param>
        public static void SetRadius(DependencyObject obj, Unit value) {
            // Unit.ValidateIsPositive runs inside SetValue, so a rejected unit throws here.
            if (obj == null) throw new System.ArgumentNullException("obj");
            obj.SetValue(CircularGaugeBase.RadiusProperty, value);
        }

        /// <summary>
        /// Updates the unit bases used to resolve relative units.
        /// </summary>
        protected override void UpdateUnitBases() {
            // Both axes share one base, the resolved radius in pixels, which is the same value
            // RenderFrameRim uses as its radius. Relative units inside the gauge therefore scale
            // with the circle rather than with the control's width or height separately.
            this.UnitBaseX = this.UnitBaseY = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2.0, this.ActualHeight / 2.0));
        }

    }
}
