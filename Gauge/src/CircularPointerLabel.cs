/*
 * Draws a gauge pointer as a text label, using the Text property when it is set and otherwise the
 * pointer's DisplayValue rounded with RoundMode and formatted with TextFormat. OnRender places the
 * text box on the horizontal line through the control center, at a distance set by ScalePlacement,
 * ScaleOffset and ScaleBarExtent. It then rotates the box about the center by the pointer angle,
 * and turns and shifts it again according to TextOrientation. The static constructor registers the
 * properties, six of them explicitly with AffectsRender so a change causes a new render pass, and
 * TextFormat passes through ValidateFormatString before it is stored.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge {
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    
    /// <summary>
    /// Represents a circular gauge pointer that is a label.
    /// </summary>
    [DesignTimeVisible(false)]
    public class CircularPointerLabel : QuaneniaSoftware.Windows.Controls.Gauge.Primitives.CircularPointerBase {
        
        // Public Dependency Properties
        
        /// <summary>
        /// Identifies the FontFamily dependency property.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty;
        
        /// <summary>
        /// Identifies the FontSize dependency property.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;
        
        /// <summary>
        /// Identifies the FontStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty;
        
        /// <summary>
        /// Identifies the FontWeight dependency property.
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty;
        
        /// <summary>
        /// Identifies the Foreground dependency property.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty;
        
        /// <summary>
        /// Identifies the RoundMode dependency property.
        /// </summary>
        public static readonly DependencyProperty RoundModeProperty;
        
        /// <summary>
        /// Identifies the TextFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty TextFormatProperty;
        
        /// <summary>
        /// Identifies the TextOrientation dependency property.
        /// </summary>
        public static readonly DependencyProperty TextOrientationProperty;
        
        /// <summary>
        /// Identifies the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty;
        
        // Public Read/Write Properties
        
        /// <summary>
        /// Gets or sets the <see cref="FontFamily"/>.
        /// </summary>
        /// <value>The <see cref="FontFamily"/>.</value>
        public FontFamily FontFamily {
            get {
                return ((FontFamily)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontFamilyProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontFamilyProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="FontSize"/>.
        /// </summary>
        /// <value>The <see cref="FontSize"/>.</value>
        public Unit FontSize {
            // FontSize is a Unit rather than a double, so OnRender converts it to pixels with the
            // pointer's Radius as the reference length.
            get {
                return ((Unit)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontSizeProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontSizeProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="FontStyle"/>.
        /// </summary>
        /// <value>The <see cref="FontStyle"/>.</value>
        public FontStyle FontStyle {
            get {
                return ((FontStyle)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontStyleProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontStyleProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="FontWeight"/>.
        /// </summary>
        /// <value>The <see cref="FontWeight"/>.</value>
        public FontWeight FontWeight {
            get {
                return ((FontWeight)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontWeightProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontWeightProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Foreground"/>.
        /// </summary>
        /// <value>The <see cref="Foreground"/>.</value>
        public Brush Foreground {
            get {
                return ((Brush)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.ForegroundProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.ForegroundProperty, value);
            }
        }
        
        /// <summary>
        /// Returns a formatted text value for the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The formatted value text.</returns>
        protected virtual string GetValueText(double value) {
            // The value goes through DoubleHelper.Round with the current RoundMode first, and only
            // the result is formatted, so TextFormat sees the rounded number. For example, with
            // TextFormat "{0:F1} km/h" and a rounded value of 12.34 the text is "12.3 km/h", with
            // the decimal separator taken from the current culture.
            unchecked {
                value = DoubleHelper.Round(this.RoundMode, value);
                return string.Format(CultureInfo.CurrentCulture, this.TextFormat, value);
            }
        }
        
        /// <summary>
        /// Renders the label text of the pointer.
        /// </summary>
        /// <param name="drawingContext">The context used to render the object.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void OnRender(DrawingContext drawingContext) {
            // Drawing uses three nested transform pushes: rotation about the control center, then
            // the orientation group, then an optional mirror for right-to-left text. Each push is
            // paired with a Pop in a finally block, so the context's transform stack stays
            // balanced even if drawing throws.
            unchecked {
                if (drawingContext == null) {
                    throw new ArgumentNullException("drawingContext");
                }
                // A null Text means "show the value", which is why the Text property's default is
                // null. A non-null Text is drawn as is and ignores RoundMode and TextFormat.
                string valueText = this.Text;
                if (null == valueText) {
                    valueText = this.GetValueText(this.DisplayValue);
                }
                // An empty string, whether set on Text or produced by the format, draws no label,
                // and only the base rendering runs.
                if (string.IsNullOrEmpty(valueText)) {
                    base.OnRender(drawingContext);
                    return;
                }
                // radiusCenter is the middle of the control and is the pivot for the pointer
                // rotation below.
                Point radiusCenter = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
                FontFamily fontFamily = this.FontFamily;
                double fontSize = this.FontSize.GetPixels(this.Radius);
                FontStyle fontStyle = this.FontStyle;
                FontWeight fontWeight = this.FontWeight;
                Brush foreground = this.Foreground;
                TextOrientation textOrientation = this.TextOrientation;
                // A font size that resolves to zero or less ends the method without drawing
                // anything.
                if (fontSize <= 0)
                    return;
                Typeface typeface = new Typeface(fontFamily, fontStyle, fontWeight, FontStretches.Normal);
                // The text uses the current UI culture and the control's FlowDirection, with
                // Foreground as its brush. Its Width and Height size the bounds box below.
                FormattedText formattedText = new FormattedText(valueText, CultureInfo.CurrentUICulture, this.FlowDirection, typeface, fontSize, foreground);
                
                // An outline pen is made only when BorderBrush is non-null and BorderWidth is
                // non-zero. Otherwise the pen stays null and DrawGeometry fills the text without a
                // stroke.
                Pen pen = null;
                if (null != this.BorderBrush) {
                    if (0 != (this.BorderWidth)) {
                        pen = new Pen();
                        pen.Brush = this.BorderBrush;
                        pen.DashStyle = this.BorderDashStyle;
                        pen.Thickness = this.BorderWidth;
                    }
                }
                
                // bounds stays Rect.Empty if ScalePlacement has none of the three handled values.
                Rect bounds = Rect.Empty;
                
                double offset = this.ScaleOffset.GetPixels(this.Radius);
                ScalePlacement scalePlacement = this.ScalePlacement;
                // Each case centers the text box vertically on the center line and horizontally on
                // a point to the right of the center. The text is placed there at angle zero and
                // then rotated into place.
                switch (scalePlacement) {
                    // Inside centers the box at Radius minus the bar extent minus the offset. For
                    // example, with center X 100, Radius 90, bar extent 10, offset 5 and text
                    // width 20, Left = 100 + 90 - 10 - 10 - 5 = 165, so the box center is at 175.
                    case ScalePlacement.Inside:
                        bounds = new Rect(radiusCenter.X + this.Radius - this.ScaleBarExtent - (formattedText.Width / 2) - offset, radiusCenter.Y - (formattedText.Height / 2), formattedText.Width, formattedText.Height);
                        break;
                    // Outside centers the box at Radius plus the offset, past the outer edge of
                    // the scale.
                    case ScalePlacement.Outside:
                        bounds = new Rect(radiusCenter.X + this.Radius - (formattedText.Width / 2) + offset, radiusCenter.Y - (formattedText.Height / 2), formattedText.Width, formattedText.Height);
                        break;
                    // Overlay centers the box at the middle of the bar, Radius minus half the bar
                    // extent, moved outward by the offset.
                    case ScalePlacement.Overlay:
                        bounds = new Rect(radiusCenter.X + this.Radius - (this.ScaleBarExtent / 2) - (formattedText.Width / 2) + offset, radiusCenter.Y - (formattedText.Height / 2), formattedText.Width, formattedText.Height);
                        break;
                }
                
                // boundsCenter is the pivot for the orientation rotation and the mirror axis for
                // right-to-left text.
                Point boundsCenter = new Point(bounds.Left + (bounds.Width / 2), bounds.Top + (bounds.Height / 2));
                
                // The pointer angle is measured from StartAngle, so the two are added before the
                // text is rotated about the control center.
                double valueAngle = AlgorithmHelper.NormalizeAngle(this.ValueAngle + this.StartAngle);
                drawingContext.PushTransform(new RotateTransform(valueAngle, radiusCenter.X, radiusCenter.Y));
                
                try {
                    double translateX = 0;
                    double translateY = 0;
                    double translateAngle = 0;
                    // After the outer rotation, the local X axis runs along the radius toward the
                    // pointer angle. translateX therefore moves the text inward (negative) or
                    // outward (positive), and translateAngle turns it about its own center.
                    TextOrientation actualTextOrientation = textOrientation;
                    switch (actualTextOrientation) {
                        // Normal rotates the text back by the pointer angle so it stays upright on
                        // screen.
                        case TextOrientation.Normal:
                            translateAngle -= valueAngle;
                            // In Overlay the text stays centered on the bar, so no shift is
                            // applied.
                            if (ScalePlacement.Overlay != this.ScalePlacement) {
                                Point translatePoint = AlgorithmHelper.GetPointOnCircle(new Point(), 1, translateAngle);
                                // This is the half-length of the upright text box measured along
                                // the radial direction, so the box edge, not its center, rests on
                                // the placement radius. If the point is (±1, 0) the shift is half
                                // the width, and if it is (0, ±1) the shift is half the height.
                                translateX = (Math.Abs(translatePoint.X) * bounds.Width / 2) + (Math.Abs(translatePoint.Y) * bounds.Height / 2);
                                // Inside moves the text toward the center rather than away from
                                // it.
                                if (ScalePlacement.Inside == this.ScalePlacement)
                                    translateX *= -1;
                            }
                            break;
                        // Rotated turns the text 90 degrees so that it runs across the radius. Its
                        // height then lies along the radius, so the shift is half the height
                        // inward for Inside, outward for Outside, and none for Overlay.
                        case TextOrientation.Rotated:
                            translateAngle += 90;
                            if (ScalePlacement.Inside == this.ScalePlacement)
                                translateX = bounds.Height / -2;
                            else if (ScalePlacement.Outside == this.ScalePlacement)
                                translateX = bounds.Height / 2;
                            break;
                        // RotatedAdjusted is Rotated plus a half turn when the pointer angle is
                        // strictly between 0 and 180. That turns the text over on that half of the
                        // dial, and the shift rules are the same as for Rotated.
                        case TextOrientation.RotatedAdjusted:
                            translateAngle += 90;
                            if ((valueAngle > 0) && (valueAngle < 180))
                                translateAngle += 180;
                            
                            if (ScalePlacement.Inside == this.ScalePlacement)
                                translateX = bounds.Height / -2;
                            else if (ScalePlacement.Outside == this.ScalePlacement)
                                translateX = bounds.Height / 2;
                            break;
                    }
                    
                    // Inside the group the rotation about boundsCenter comes first and the
                    // translation second, so the shift is applied along the radial axis of the
                    // outer rotation. Empty parts are left out, and an empty group acts as no
                    // transform.
                    TransformGroup group = new TransformGroup();
                    if (0 != translateAngle)
                        group.Children.Add(new RotateTransform(translateAngle, boundsCenter.X, boundsCenter.Y));
                    
                    if ((0 != translateX) || (0 != translateY))
                        group.Children.Add(new TranslateTransform(translateX, translateY));
                    
                    drawingContext.PushTransform(group);
                    try {
                        // For right-to-left text this matrix mirrors X about boundsCenter.X (x' =
                        // 2·cx − x), so x = cx + 10 maps to cx − 10.
                        MatrixTransform flip = null;
                        if (FlowDirection.RightToLeft == this.FlowDirection) {
                            flip = new MatrixTransform(-1, 0, 0, 1, boundsCenter.X * 2, 0);
                        }
                        
                        // The geometry is anchored at TopLeft for left-to-right text and at
                        // TopRight otherwise, matching the flow direction of the formatted text.
                        Geometry geometry = formattedText.BuildGeometry(FlowDirection.LeftToRight == this.FlowDirection ? bounds.TopLeft : bounds.TopRight);
                        
                        // The shadow is drawn before the mirror is pushed. It is given the
                        // combined angle and the flip so it can account for them itself.
                        if (this.HasDropShadow)
                            ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, valueAngle + translateAngle, flip);
                        
                        if (flip != null)
                            drawingContext.PushTransform(flip);
                        
                        // The mirror is pushed only when it exists, and its Pop is guarded by the
                        // same null check so pushes and pops stay matched.
                        try {
                            drawingContext.DrawGeometry(foreground, pen, geometry);
                        } finally {
                            if (flip != null)
                                drawingContext.Pop();
                        }
                    } finally {
                        drawingContext.Pop();
                    }
                } finally {
                    drawingContext.Pop();
                }
                
                // Base rendering runs last, after all three pushed transforms have been popped, so
                // it draws in the control's own coordinates.
                base.OnRender(drawingContext);
            }
        }
        
        /// <summary>
        /// Gets or sets the method used to round values.
        /// </summary>
        public RoundMode RoundMode {
            get {
                return ((RoundMode)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.RoundModeProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.RoundModeProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="T:System.String"/> value of the <see cref="T:System.Windows.Controls.TextBlock"/>.
        /// </summary>
        /// <value>The <see cref="T:System.String"/> property value.</value>
        [Localizability(LocalizationCategory.Title)]
        public string Text {
            // The value is shared with TextBlock.Text through AddOwner, but here its default is
            // null.
            get {
                return ((string)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextProperty, value);
            }
        }
        
        /// <summary>
        /// Controls the formatting that is applied to numeric values.
        /// </summary>
        /// <returns>The format string. The default value is "{0}".</returns>
        public string TextFormat {
            // Every value stored here has passed ValidateFormatString, so formatting a single
            // double with it does not throw FormatException.
            get {
                return ((string)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextFormatProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextFormatProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the orientation of the text.
        /// </summary>
        /// <returns>A <see cref="T:QuaneniaSoftware.Windows.Controls.Gauge.TextOrientation"/> value. The default value is Normal.</returns>
        public TextOrientation TextOrientation {
            get {
                return ((TextOrientation)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextOrientationProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextOrientationProperty, value);
            }
        }
        
        /// <summary>
        /// Static constructor to statically initialize static resources.
        /// </summary>
        static CircularPointerLabel() {
            unchecked {
                // FontFamily, FontStyle and FontWeight reuse TextBlock's properties through
                // AddOwner and keep TextBlock's metadata, so they follow TextBlock's default and
                // inheritance behavior.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontFamilyProperty = System.Windows.Controls.TextBlock.FontFamilyProperty.AddOwner(typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel));
                // FontSize is registered as a new attached Unit property, not as TextBlock's
                // double property. It inherits down the tree, defaults to the system message font
                // size in pixels, and is checked by Unit.ValidateIsPositive.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontSizeProperty = DependencyProperty.RegisterAttached("FontSize", typeof(Unit), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata(Unit.Pixel(SystemFonts.MessageFontSize), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits), QuaneniaSoftware.Windows.Unit.ValidateIsPositive);
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontStyleProperty = System.Windows.Controls.TextBlock.FontStyleProperty.AddOwner(typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel));
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.FontWeightProperty = System.Windows.Controls.TextBlock.FontWeightProperty.AddOwner(typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel));
                // Foreground replaces TextBlock's default with WhiteSmoke for this type.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.ForegroundProperty = System.Windows.Controls.TextBlock.ForegroundProperty.AddOwner(typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.RoundModeProperty = DependencyProperty.Register("RoundMode", typeof(RoundMode), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata(QuaneniaSoftware.Windows.Controls.Gauge.RoundMode.HundredThousand, FrameworkPropertyMetadataOptions.AffectsRender));
                // TextFormat defaults to "{0}", which prints the rounded value with the current
                // culture, and any new value must pass ValidateFormatString.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextFormatProperty = DependencyProperty.Register("TextFormat", typeof(string), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata("{0}", FrameworkPropertyMetadataOptions.AffectsRender), new ValidateValueCallback(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.ValidateFormatString));
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextOrientationProperty = DependencyProperty.Register("TextOrientation", typeof(TextOrientation), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata(QuaneniaSoftware.Windows.Controls.Gauge.TextOrientation.Normal, FrameworkPropertyMetadataOptions.AffectsRender));
                // Text gets new metadata with a null default, which OnRender treats as a request
                // to display the formatted value.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel.TextProperty = System.Windows.Controls.TextBlock.TextProperty.AddOwner(typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularPointerLabel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
        private static bool ValidateFormatString(object value) {
            // Values that are not strings, including null, are rejected.
            string text = value as string;
            if ((null == text))
                return false;
            
            unchecked {
                try {
                    // The result is discarded; the call exists only to see whether formatting one
                    // double throws. For example, "{1}" and "{0" both raise FormatException and
                    // are rejected, while "{0:N2}" is accepted.
                    string.Format(CultureInfo.CurrentCulture, text, 0d);
                } catch (FormatException) {
                    return false;
                }
            }
            
            return true;
        }
    }
}
