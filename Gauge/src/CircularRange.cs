/*
 * Draws a gauge range as an arc sector between StartValue and EndValue. CalculateAngle maps a
 * value onto the scale's angle span, linearly or logarithmically, and OnRender uses it for both
 * ends. OnRender then picks radial bands from ScalePlacement, ScaleOffset, ScaleBarExtent and the
 * StartExtent and EndExtent widths, builds the sector and fills it with Background. Radius,
 * StartAngle, SweepAngle and ScaleBarExtent are read from CircularScale and ScaleBase dependency
 * properties as resolved on this element.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge {
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;
    
    /// <summary>
    /// Represents a circular gauge range.
    /// </summary>
    [DesignTimeVisible(false)]
    public class CircularRange : QuaneniaSoftware.Windows.Controls.Gauge.Primitives.RangeBase {
        
        // Public Dependency Properties
        
        /// <summary>
        /// Identifies the EndExtent dependency property.
        /// </summary>
        public static readonly DependencyProperty EndExtentProperty;
        
        /// <summary>
        /// Identifies the StartExtent dependency property.
        /// </summary>
        public static readonly DependencyProperty StartExtentProperty;
        
        /// <summary>
        /// Calculates the angle for the specified circular gauge range value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A left of 0 degree setting angle.</returns>
        protected double CalculateAngle(double value) {
            unchecked {
                // The result is StartAngle plus the fraction of the sweep that the value covers,
                // counted from StartAngle + SweepAngle instead when IsReversed is set.
                double minimum = this.Minimum;
                double maximum = this.Maximum;
                double startAngle = this.StartAngle;
                double sweepAngle = this.SweepAngle;
                
                // When the scale has no span, every value maps to one end, which avoids dividing
                // by zero below.
                if (minimum == maximum)
                    return AlgorithmHelper.NormalizeAngle(startAngle + (this.IsReversed ? sweepAngle : 0));
                
                // Values outside the scale are clamped to its nearest end, so a range never draws
                // past the scale.
                if (value < minimum)
                    value = minimum;
                else if (value > maximum)
                    value = maximum;
                
                // The logarithmic fraction is (log v − log min) / (log max − log min). For
                // example, with base 10, minimum 1, maximum 1000, value 10 and sweep 270, this
                // gives 270 · (1 − 0) / (3 − 0) = 90 degrees.
                if (this.IsLogarithmic) {
                    double logarithmicBase = this.LogarithmicBase;
                    double actualSweepAngle = 0;
                    
                    // A value of zero keeps the sweep at zero. When the minimum is zero, the
                    // formula drops the log of the minimum and divides by log max alone.
                    if (0d != value) {
                        if (0d != minimum)
                            actualSweepAngle = sweepAngle * (Math.Log(value, logarithmicBase) - Math.Log(minimum, logarithmicBase)) / (Math.Log(maximum, logarithmicBase) - Math.Log(minimum, logarithmicBase));
                        else
                            actualSweepAngle = sweepAngle * Math.Log(value, logarithmicBase) / Math.Log(maximum, logarithmicBase);
                    }
                    
                    if (this.IsReversed)
                        return AlgorithmHelper.NormalizeAngle(startAngle + sweepAngle - actualSweepAngle);
                    return AlgorithmHelper.NormalizeAngle(startAngle + actualSweepAngle);
                }
                else {
                    // Linear mapping: with minimum 0, maximum 100, start 135 and sweep 270, each
                    // unit is 2.7 degrees. Value 25 gives 135 + 67.5 = 202.5, and with IsReversed
                    // it gives 135 + 75 · 2.7 = 337.5, both before normalization.
                    double degreesPerValue = sweepAngle / (maximum - minimum);
                    
                    if (this.IsReversed)
                        return AlgorithmHelper.NormalizeAngle(startAngle + ((maximum - value) * degreesPerValue));
                    return AlgorithmHelper.NormalizeAngle(startAngle + ((value - minimum) * degreesPerValue));
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="EndExtent"/>.
        /// </summary>
        /// <value>The <see cref="EndExtent"/>.</value>
        public Unit EndExtent {
            get {
                return ((Unit)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.EndExtentProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.EndExtentProperty, value);
            }
        }
        
        /// <summary>
        /// Renders the range as an arc sector.
        /// </summary>
        /// <param name="drawingContext">The context used to render the object.</param>
        protected override void OnRender(DrawingContext drawingContext) {
            unchecked {
                if (drawingContext == null) {
                    throw new ArgumentNullException("drawingContext");
                }
                
                double valueStart = this.StartValue;
                double valueEnd = this.EndValue;
                // A range with equal start and end values has no length and draws nothing, not
                // even the base rendering.
                if (valueStart == valueEnd)
                    return;
                
                // Both extents are converted to pixels with Radius as the reference length, before
                // any swap, so each extent stays with its value.
                double startExtent = this.StartExtent.GetPixels(this.Radius);
                double endExtent = this.EndExtent.GetPixels(this.Radius);
                // The ends are put in ascending value order, and the extents are swapped with them
                // so the width set for a value stays at that value.
                if (valueStart > valueEnd) {
                    double extent;
                    
                    extent = valueStart;
                    valueStart = valueEnd;
                    valueEnd = extent;
                    
                    extent = startExtent;
                    startExtent = endExtent;
                    endExtent = extent;
                }
                
                double angleStart = AlgorithmHelper.NormalizeAngle(this.CalculateAngle(valueStart));
                double angleEnd = AlgorithmHelper.NormalizeAngle(this.CalculateAngle(valueEnd));
                // With IsReversed a larger value maps to a smaller angle, so the angles are
                // swapped to keep angleStart before angleEnd in the drawing direction.
                if (this.IsReversed) {
                    double angle;
                    angle = angleStart;
                    angleStart = angleEnd;
                    angleEnd = angle;
                }
                
                // The sweep is the normalized angular distance from start to end. A zero result,
                // meaning both ends landed on the same angle, draws nothing.
                double valueSweepAngle = AlgorithmHelper.NormalizeAngle(angleEnd - angleStart);
                if (0d == valueSweepAngle)
                    return;
                
                Point radiusCenter = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
                double extentStart = 0;
                double extentEnd = 0;
                double barStart = 0;
                double barEnd = 0;
                
                Geometry geometry;
                
                // In each case, extentStart and extentEnd are the inner and outer radii of the
                // band at the start value, and barStart and barEnd are the same for the end value.
                double offset = this.ScaleOffset.GetPixels(this.Radius);
                double radius;
                switch (this.ScalePlacement) {
                    // Inside: the bands grow inward from the inner edge of the bar. With Radius
                    // 100, bar extent 10, offset 0, StartExtent 5 and EndExtent 20, radius is 90,
                    // the start band is 85–90 and the end band is 70–90.
                    case ScalePlacement.Inside:
                        radius = this.Radius - this.ScaleBarExtent - offset;
                        extentStart = radius - startExtent;
                        extentEnd = radius;
                        barStart = radius - endExtent;
                        barEnd = radius;
                        break;
                    // Outside: the bands grow outward from Radius plus the offset.
                    case ScalePlacement.Outside:
                        radius = this.Radius + offset;
                        extentStart = radius;
                        extentEnd = radius + startExtent;
                        barStart = radius;
                        barEnd = radius + endExtent;
                        break;
                    // Overlay: both bands are centered on the middle of the bar, half of each
                    // extent on either side.
                    case ScalePlacement.Overlay:
                        radius = this.Radius - (this.ScaleBarExtent / 2) + offset;
                        extentStart = radius - (startExtent / 2);
                        extentEnd = radius + (startExtent / 2);
                        barStart = radius - (endExtent / 2);
                        barEnd = radius + (endExtent / 2);
                        break;
                }
                
                // An outline pen is made only when BorderBrush is non-null and BorderWidth is
                // non-zero. A null pen means the sector is filled without a stroke.
                Pen pen = null;
                if (null != this.BorderBrush) {
                    if (0 != (this.BorderWidth)) {
                        pen = new Pen();
                        pen.Brush = this.BorderBrush;
                        pen.DashStyle = this.BorderDashStyle;
                        pen.Thickness = this.BorderWidth;
                    }
                }
                
                // Negative radii, which large extents or offsets can produce for Inside placement,
                // are clamped to the center.
                if (extentEnd < 0)
                    extentEnd = 0;
                if (extentStart < 0)
                    extentStart = 0;
                if (barEnd < 0)
                    barEnd = 0;
                if (barStart < 0)
                    barStart = 0;

                // The sector starts at angleStart and spans valueSweepAngle, with the start and
                // end bands passed as outer and inner radius pairs.
                geometry = GeometryHelper.BuildArcSector(
                    new ArcSectorGeometryArgs(
                        radiusCenter,
                        extentEnd,
                        extentStart,
                        barEnd,
                        barStart,
                        angleStart,
                        valueSweepAngle
                    )
                );
                
                // The shadow is drawn first so the filled sector covers it.
                if (this.HasDropShadow)
                    ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2);
                
                drawingContext.DrawGeometry(this.Background, pen, geometry);
                
                base.OnRender(drawingContext);
            }
        }
        
        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <value>The radius.</value>
        protected double Radius {
            get {
                unchecked {
                    // Radius is the CircularScale Radius unit resolved on this element against
                    // half of the smaller side. For example, a 300 by 200 control gives a
                    // reference length of 100.
                    return ((Unit)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularScale.RadiusProperty))).GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
                }
            }
        }
        
        /// <summary>
        /// Gets the bar extent.
        /// </summary>
        /// <value>The bar extent.</value>
        protected double ScaleBarExtent {
            get {
                // The bar extent is a unit from ScaleBase's attached property, converted to pixels
                // with Radius as the reference length.
                return (QuaneniaSoftware.Windows.Controls.Gauge.Primitives.ScaleBase.GetBarExtent(this).GetPixels(this.Radius));
            }
        }
        
        /// <summary>
        /// Gets the start angle.
        /// </summary>
        /// <value>The start angle.</value>
        protected double StartAngle {
            get {
                // StartAngle and SweepAngle are read only, and come from the CircularScale
                // properties as resolved on this element.
                return ((double)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularScale.StartAngleProperty)));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="StartExtent"/>.
        /// </summary>
        /// <value>The <see cref="StartExtent"/>.</value>
        public Unit StartExtent {
            get {
                return ((Unit)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.StartExtentProperty)));
            }
            set {
                this.SetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.StartExtentProperty, value);
            }
        }
        
        /// <summary>
        /// Gets the sweep angle.
        /// </summary>
        /// <value>The sweep angle.</value>
        protected double SweepAngle {
            get {
                return ((double)(this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.CircularScale.SweepAngleProperty)));
            }
        }
        
        /// <summary>
        /// Static constructor to statically initialize static resources.
        /// </summary>
        static CircularRange() {
            unchecked {
                // Both extents default to 5 pixels, which draws a band of constant width until
                // either is changed.
                QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.EndExtentProperty = DependencyProperty.Register("EndExtent", typeof(Unit), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));
                QuaneniaSoftware.Windows.Controls.Gauge.CircularRange.StartExtentProperty = DependencyProperty.Register("StartExtent", typeof(Unit), typeof(QuaneniaSoftware.Windows.Controls.Gauge.CircularRange), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));
            }
        }
    }
}
