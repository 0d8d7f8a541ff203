/*
 * Draws the hub at the center of a circular gauge pointer, as a circle, a gear, a custom geometry
 * or a custom image. Each dependency property is registered or re-owned with AffectsRender, so
 * changing one causes OnRender to run again. OnRender pushes a rotation about the element's center
 * and builds an optional border pen. It then decides whether a solid background gets a layered
 * gradient treatment, sizes a square from PointerExtent and draws the selected shape into that
 * square. Each transform it pushes is popped in a finally block before base.OnRender runs, so
 * drawing done by the base class is not rotated.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge;

using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using QuaneniaSoftware.Windows.Media;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

/// <summary>
/// Represents the cap for a circular pointer.
/// </summary>
[DesignTimeVisible(false)]
public class CircularPointerCap : CircularPointerBase {
    /// <summary>Identifies the <see cref="CanRotate"/> dependency property. This is a dependency property.</summary>
    public static readonly DependencyProperty CanRotateProperty = DependencyProperty.Register(nameof(CanRotate), typeof(bool), typeof(CircularPointerCap), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    /// <summary>Identifies the <see cref="CapType"/> dependency property. This is a dependency property.</summary>
    public static readonly DependencyProperty CapTypeProperty = DependencyProperty.Register(nameof(CapType), typeof(PointerCapType), typeof(CircularPointerCap), new FrameworkPropertyMetadata(PointerCapType.CircleConcave, FrameworkPropertyMetadataOptions.AffectsRender));
    /// <summary>Identifies the <see cref="Geometry"/> dependency property.</summary>
    public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(CircularPointerCap));
    /// <summary>Identifies the <see cref="ImageSource"/> dependency property.</summary>
    public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(CircularPointerCap));
    /// <summary>Identifies the <see cref="IsBackgroundEffectEnabled"/> dependency property.</summary>
    public static readonly DependencyProperty IsBackgroundEffectEnabledProperty = GaugeBase.IsBackgroundEffectEnabledProperty.AddOwner(typeof(CircularPointerCap), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
    
    /// <summary>
    /// Initializes the static members of the <see cref="CircularPointerCap"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static CircularPointerCap() {
        // Caps default to a 20-pixel extent rather than the base default. OnRender uses this value
        // as the side length of the square the shape is drawn in, so the default cap is 20 pixels
        // across, or 10 pixels in actual radius.
        PointerBase.PointerExtentProperty.OverrideMetadata(typeof(CircularPointerCap), new FrameworkPropertyMetadata(Unit.Pixel(20d), FrameworkPropertyMetadataOptions.AffectsRender));
    }
    
    /// <summary>
    /// Gets or sets whether the cap rotates with the value.
    /// </summary>
    /// <value>
    /// <see langword="true"/> if the cap rotates with the value; otherwise, <see langword="false"/>.
    /// </value>
    public bool CanRotate {
        // With the default of false, OnRender uses an angle of 0, so the cap stays fixed while the
        // pointer's value changes.
        get => (bool)GetValue(CanRotateProperty);
        set => SetValue(CanRotateProperty, value);
    }

    /// <summary>
    /// Gets or sets the cap type.
    /// </summary>
    /// <value>A <see cref="PointerCapType"/> value indicating the cap type.</value>
    public PointerCapType CapType {
        // The default is CircleConcave. This value selects the branch in OnRender's switch, and a
        // value that matches no case draws nothing inside the rotation.
        get => (PointerCapType)GetValue(CapTypeProperty);
        set => SetValue(CapTypeProperty, value);
    }
    
    /// <summary>
    /// Gets or sets the geometric outline of the cap.
    /// </summary>
    /// <value>A <see cref="Geometry"/> that specifies the geometric outline of the cap.</value>
    /// <remarks>
    /// This property is only used when the <see cref="CapType"/> property is set to <see cref="PointerCapType.CustomGeometry"/>. The geometry is scaled and centered to fit the extent of the cap.
    /// </remarks>
    public Geometry Geometry {
        // The property is shared with CircularPointerNeedle through AddOwner, so its default and
        // metadata come from the needle's registration.
        get => (Geometry)GetValue(GeometryProperty);
        set => SetValue(GeometryProperty, value);
    }

    /// <summary>
    /// Gets or sets the image source used to draw the cap.
    /// </summary>
    /// <value>An <see cref="ImageSource"/> used to draw the cap.</value>
    /// <remarks>
    /// This property is only used when the <see cref="CapType"/> property is set to <see cref="PointerCapType.CustomImage"/>.
    /// </remarks>
    public ImageSource ImageSource {
        // The property is also re-owned from CircularPointerNeedle. OnRender draws it at the
        // image's own Width and Height rather than at the cap extent.
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    /// <summary>
    /// Gets or sets whether the background effect is enabled.
    /// </summary>
    /// <value><see langword="true"/> if the background effect is enabled; otherwise, <see langword="false"/>.</value>
    /// <remarks>
    /// This property is only used when the <see cref="CapType"/> is not <see cref="PointerCapType.CustomGeometry"/> or <see cref="PointerCapType.CustomImage"/>.
    /// </remarks>
    public bool IsBackgroundEffectEnabled {
        // The property is re-owned from GaugeBase with a default of true for caps. It only takes
        // effect when Background is a SolidColorBrush, because only then does OnRender copy it
        // into enhanceColor.
        get => (bool)GetValue(IsBackgroundEffectEnabledProperty);
        set => SetValue(IsBackgroundEffectEnabledProperty, value);
    }

    /// <summary>
    /// Returns class-specific <see cref="AutomationPeer"/> implementations for the WPF automation infrastructure.
    /// </summary>
    /// <returns>Always <see langword="null"/>, since the cap has no automation peer.</returns>
    protected override AutomationPeer OnCreateAutomationPeer() => null;

    /// <summary>
    /// Participates in rendering operations that are directed by the layout system.
    /// </summary>
    /// <param name="drawingContext">The drawing context to use for rendering.</param>
    [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    protected override void OnRender(DrawingContext drawingContext) {
        // The context is checked first because every later step pushes transforms onto it or draws
        // into it.
        if (drawingContext == null) throw new ArgumentNullException(nameof(drawingContext));

        // An angle of 0 still goes into a RotateTransform below, so one push and one pop always
        // happen whatever CanRotate is.
        double angle = 0;
        if (CanRotate) {
            // The cap turns by the same total as the pointer's value position: StartAngle offsets
            // the value's own angle.
            angle = this.ValueAngle + this.StartAngle;
        }

        // The center is in local coordinates, so both the rotation pivot and the drawing square
        // sit in the middle of the element's rendered size.
        Point center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
        // The rotation is pushed before the try block, and the outer finally pops it even if a
        // shape branch throws.
        drawingContext.PushTransform(new RotateTransform(angle, center.X, center.Y));

        try {
            Pen pen = null;
            // A pen is built only for a non-null brush and a non-zero width. Otherwise the pen
            // stays null and every DrawGeometry call below draws a fill with no outline.
            if (this.BorderBrush is not null && this.BorderWidth != 0D) {
                pen = new Pen {
                    Brush = this.BorderBrush,
                    DashStyle = this.BorderDashStyle,
                    Thickness = this.BorderWidth,
                };
            }

            // Only a SolidColorBrush gives a single color that the gradient branches can derive
            // tints from. For any other brush, enhanceColor stays false and the Background is
            // drawn as it is.
            bool enhanceColor = false;
            var backgroundColor = Colors.Transparent;
            if (this.Background is SolidColorBrush solidBackground) {
                enhanceColor = this.IsBackgroundEffectEnabled;
                backgroundColor = solidBackground.Color;
            }

            // PointerExtent is a Unit and is resolved to pixels against Radius. The result is used
            // as the full side of a square, not as a true radius.
            Unit unitRadius = this.PointerExtent;
            double radius = unitRadius.GetPixels(this.Radius);
            double halfRadius = radius / 2;
            // For example, an extent of 20 px on a 100×100 element gives center (50,50) and
            // halfRadius 10. The rect is then (40,40) to (60,60), a 20×20 square centered in the
            // element.
            var rect = new Rect(new Point(center.X - halfRadius, center.Y - halfRadius), new Size(radius, radius));

            PointerCapType capType = this.CapType;
            switch (capType) {
                case PointerCapType.CircleConcave: {
                    var geometry = new EllipseGeometry(rect);
                    // The shadow is drawn before the fill so it sits beneath it, offset by 2 and
                    // 2, with the current angle passed on to ShadowHelper.
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        // The outer ring is a linear gradient from a colorized tint of the
                        // background to the background itself, running bottom to top.
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 2f), backgroundColor, LinearGradientType.BottomToTop);
                        // The brush is frozen when possible, because it is created for this one
                        // render and never changed afterwards.
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        // A negative Inflate shrinks each side by 15% of the width, so the rect
                        // loses 30% in total. A 20×20 square becomes 14×14, with each edge moved
                        // in 3 px and the center unchanged.
                        rect.Inflate(rect.Width * -0.15, rect.Height * -0.15);
                        // The inner ellipse is built from the shrunken rect. Rect is a struct, so
                        // the outer geometry built earlier keeps its original size.
                        var geometry2 = new EllipseGeometry(rect);
                        // The inner face uses the same colors in the opposite direction, top to
                        // bottom. Against the outer ring, this reversal gives the concave look.
                        var pointerBrush2 = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 2f), backgroundColor, LinearGradientType.TopToBottom);
                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        // The pen is null here so the border outlines only the outer shape, not
                        // the inner face as well.
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        // This is the plain path, taken when the effect is off or the Background
                        // is not a solid color: one fill with Background and the border pen.
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.CircleConvex: {
                    var geometry = new EllipseGeometry(rect);
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        // The convex style starts with a flat fill in the base color, and a radial
                        // highlight is laid over it.
                        var pointerBrush = new SolidColorBrush(backgroundColor);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        // The inner face shrinks by 5% per side, so a 20 px square becomes 18 px
                        // and leaves a thin ring of the flat fill.
                        rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
                        var geometry2 = new EllipseGeometry(rect);
                        // The gradient's origin and center are at the upper right of the brush
                        // box, (0.75, 0.25). A radius of 1 lets the stops spread across the whole
                        // face. The stops run from a desaturated color, through a strongly
                        // colorized one at 0.3, to the base color at the edge.
                        var pointerBrush2 = new RadialGradientBrush {
                            GradientOrigin = new Point(0.75, 0.25),
                            Center = new Point(0.75, 0.25),
                            RadiusX = 1,
                            RadiusY = 1,
                            GradientStops = {
                                new GradientStop(ColorHelper.Desaturate(backgroundColor, 2.5f), 0),
                                new GradientStop(ColorHelper.Colorize(backgroundColor, 7f), 0.3),
                                new GradientStop(backgroundColor, 1),
                            },
                        };

                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.CircleFlat: {
                    var geometry = new EllipseGeometry(rect);
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        // The flat style uses a stronger tint factor of 5 for the outer ring than
                        // the concave style's 2.
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 5f), backgroundColor, LinearGradientType.BottomToTop);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
                        var geometry2 = new EllipseGeometry(rect);
                        // The inner face uses a milder tint factor of 1 and the Vertical gradient
                        // type, over a rect shrunk by 5% per side.
                        var pointerBrush2 = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 1f), backgroundColor, LinearGradientType.Vertical);
                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.CircleShiny: {
                    var geometry = new EllipseGeometry(rect);
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        // The shiny outer ring goes from white to a tinted color along the
                        // backward diagonal. GradientSpreadMethod.Reflect is passed to the helper
                        // as an int.
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(Colors.White, ColorHelper.Colorize(backgroundColor, 5f), LinearGradientType.BackwardDiagonal, (int)GradientSpreadMethod.Reflect);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        // The shrink is 10% per side, so a 20 px square becomes 16 px before the
                        // radial highlight is drawn.
                        rect.Inflate(rect.Width * -0.1, rect.Height * -0.1);
                        var geometry2 = new EllipseGeometry(rect);
                        var pointerBrush2 = new RadialGradientBrush {
                            GradientOrigin = new Point(0.75, 0.25),
                            Center = new Point(0.75, 0.25),
                            RadiusX = 1,
                            RadiusY = 1,
                            GradientStops = {
                                new GradientStop(ColorHelper.Desaturate(backgroundColor, 2.5f), 0),
                                new GradientStop(ColorHelper.Colorize(backgroundColor, 7f), 0.3),
                                new GradientStop(backgroundColor, 1),
                            },
                        };

                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.GearConcave: {
                    // Gear styles follow the same layering as the circle styles, but the outline
                    // comes from GearShape. GearShape is built from the rect, 5% of its width and
                    // the constant 20.
                    var geometry = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 2f), backgroundColor, LinearGradientType.BottomToTop);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        rect.Inflate(rect.Width * -0.15, rect.Height * -0.15);
                        // The inner gear is rebuilt from the shrunken rect, so its width-based
                        // argument is recomputed from the smaller width and the second layer stays
                        // in proportion.
                        var geometry2 = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                        var pointerBrush2 = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 2f), backgroundColor, LinearGradientType.TopToBottom);
                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.GearConvex: {
                    var geometry = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        var pointerBrush = new SolidColorBrush(backgroundColor);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
                        // As in CircleConvex, the inner gear is built from a rect shrunk by 5% per
                        // side, and the radial highlight is drawn over the flat base.
                        var geometry2 = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                        var pointerBrush2 = new RadialGradientBrush {
                            GradientOrigin = new Point(0.75, 0.25),
                            Center = new Point(0.75, 0.25),
                            RadiusX = 1,
                            RadiusY = 1,
                            GradientStops = {
                                new GradientStop(ColorHelper.Desaturate(backgroundColor, 2.5f), 0),
                                new GradientStop(ColorHelper.Colorize(backgroundColor, 7f), 0.3),
                                new GradientStop(backgroundColor, 1),
                            },
                        };

                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.GearFlat: {
                    var geometry = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 5f), backgroundColor, LinearGradientType.BottomToTop);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
                        // As in CircleFlat, the inner gear is drawn with a Vertical gradient over
                        // a rect shrunk by 5% per side.
                        var geometry2 = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                        var pointerBrush2 = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(backgroundColor, 1f), backgroundColor, LinearGradientType.Vertical);
                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.GearShiny: {
                    var geometry = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                    if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle);
                    if (enhanceColor) {
                        var pointerBrush = LinearGradientBrushExtension.CreateBrush(Colors.White, ColorHelper.Colorize(backgroundColor, 5f), LinearGradientType.BackwardDiagonal, (int)GradientSpreadMethod.Reflect);
                        if (pointerBrush.CanFreeze) pointerBrush.Freeze();
                        drawingContext.DrawGeometry(pointerBrush, pen, geometry);

                        rect.Inflate(rect.Width * -0.1, rect.Height * -0.1);
                        // As in CircleShiny, the rect is shrunk by 10% per side before the inner
                        // gear and its radial highlight are drawn.
                        var geometry2 = GeometryHelper.CreateGeometry(new GearShape(rect, rect.Width * 0.05, 20));
                        var pointerBrush2 = new RadialGradientBrush {
                            GradientOrigin = new Point(0.75, 0.25),
                            Center = new Point(0.75, 0.25),
                            RadiusX = 1,
                            RadiusY = 1,
                            GradientStops = {
                                new GradientStop(ColorHelper.Desaturate(backgroundColor, 2.5f), 0),
                                new GradientStop(ColorHelper.Colorize(backgroundColor, 7f), 0.3),
                                new GradientStop(backgroundColor, 1),
                            },
                        };

                        if (pointerBrush2.CanFreeze) pointerBrush2.Freeze();
                        drawingContext.DrawGeometry(pointerBrush2, null, geometry2);
                    }
                    else {
                        drawingContext.DrawGeometry(this.Background, pen, geometry);
                    }

                    break;
                }

                case PointerCapType.CustomGeometry:
                    // If no Geometry is set, nothing is drawn, and the rotation is still popped by
                    // the outer finally.
                    if (this.Geometry is null) break;

                    try {
                        // The geometry is fitted in two steps: it is scaled about its own center
                        // to the size of the rect, then that center is moved onto the center of
                        // the rect.
                        var geometryBounds = this.Geometry.Bounds;
                        double scaleTranslateX = rect.Left + (rect.Width / 2) - (geometryBounds.Left + (geometryBounds.Width / 2));
                        double scaleTranslateY = rect.Top + (rect.Height / 2) - (geometryBounds.Top + (geometryBounds.Height / 2));
                        double scaleX = rect.Width / geometryBounds.Width;
                        // The X and Y scales are computed separately, so a geometry with a
                        // different aspect ratio is stretched to fill the square. For example,
                        // bounds (0,0,10,5) in a 20×20 rect give scaleX 2 and scaleY 4.
                        double scaleY = rect.Height / geometryBounds.Height;

                        var transformGroup = new TransformGroup();
                        // A TransformGroup applies its children in order. Because the scale is
                        // about the bounds' center, that center does not move, and the translation
                        // that follows can be the plain difference between the two centers.
                        transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY, geometryBounds.Left + geometryBounds.Width / 2, geometryBounds.Top + geometryBounds.Height / 2));
                        // Continuing the example, bounds centered at (5,2.5) and a rect centered
                        // at (50,50) give a translation of (45,47.5).
                        transformGroup.Children.Add(new TranslateTransform(scaleTranslateX, scaleTranslateY));

                        // This second transform is popped in the inner finally, so the outer
                        // finally still pops the rotation and the push and pop counts match.
                        drawingContext.PushTransform(transformGroup);
                        // The shadow is drawn through the same fitting transform, so its offset of
                        // 2 and 2 is in the geometry's own units before scaling.
                        if (this.HasDropShadow) ShadowHelper.DrawShadow(drawingContext, this.Geometry, 2, 2, angle);
                        // Custom geometry always uses Background and the pen directly, with no
                        // layered gradient, whatever IsBackgroundEffectEnabled is.
                        drawingContext.DrawGeometry(this.Background, pen, this.Geometry);
                    }
                    finally {
                        drawingContext.Pop();
                    }

                    break;

                case PointerCapType.CustomImage:
                    // If no ImageSource is set, nothing is drawn. The image path also draws no
                    // shadow, no pen and no Background.
                    if (this.ImageSource is null) break;

                    // The image is centered on the element's center at its own Width and Height,
                    // so PointerExtent has no effect on its size. It is still rotated by the
                    // transform pushed above.
                    var imageDrawing = new ImageDrawing(this.ImageSource, new Rect(center.X - this.ImageSource.Width / 2, center.Y - this.ImageSource.Height / 2, this.ImageSource.Width, this.ImageSource.Height));
                    drawingContext.DrawDrawing(imageDrawing);
                    break;
            }
        }
        finally {
            // This pops the rotation pushed before the try, so the element's drawing context is
            // back to its starting state.
            drawingContext.Pop();
        }

        // The base renders after the pop, so anything it draws is neither rotated nor clipped to
        // the cap's square.
        base.OnRender(drawingContext);
    }
}
