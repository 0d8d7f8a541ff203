/*
 * Computes the values at which ticks are drawn on a circular scale and maps scale values to angles
 * on its arc. Tick values come from walking the scale in steps from the minimum, the maximum or
 * zero, by a fixed interval or by powers of a logarithmic base, then filtering by a requested
 * value range and an exclusion list. CalculateAngle places a value between the start angle and
 * start plus sweep, linearly or logarithmically, and honours IsReversed. Start angle, sweep and
 * radius are read from CircularScale properties stored on this element.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
    /// <summary>
    /// Represents a circular base class for a tick.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public abstract class CircularTickBase : TickBase {
        #region Internal Methods
        /// <summary>
        /// Major ticks only; the caller decides how the end ticks are shown.
        /// </summary>
        internal System.Windows.Media.DoubleCollection GetIntervalValues(double minimumValue, double maximumValue, System.Windows.Media.DoubleCollection exclusions, TickVisibility maximumTickVisibility, TickVisibility minimumTickVisibility) {
            return this.GetIntervalValues(this.MajorInterval, this.MajorIntervalType, minimumValue, maximumValue, exclusions, maximumTickVisibility, minimumTickVisibility);
        }

        /// <summary>
        /// Both end visibilities are Never, so neither end value is forced in, and an end value
        /// appears only if it lies within the range. The minor list is returned with the major
        /// values appended to it.
        /// </summary>
        internal System.Windows.Media.DoubleCollection GetIntervalValues(double minimumValue, double maximumValue, System.Windows.Media.DoubleCollection exclusions) {
            var majorIntervalValues = this.GetIntervalValues(minimumValue, maximumValue, exclusions, TickVisibility.Never, TickVisibility.Never);
            var minorIntervalValues = this.GetIntervalValues(this.MinorInterval, this.MinorIntervalType, minimumValue, maximumValue, exclusions, TickVisibility.Never, TickVisibility.Never);
            // Minor values are null when the minor interval is zero, is NaN on a linear scale, or
            // is 1 on a logarithmic one; the major values (possibly null as well) are then
            // returned alone.
            if (null == minorIntervalValues)
                return majorIntervalValues;
            DoubleHelper.AppendCollections(minorIntervalValues, majorIntervalValues);
            return minorIntervalValues;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private System.Windows.Media.DoubleCollection GetIntervalValues(double interval, IntervalType intervalType, double minimumValue, double maximumValue, System.Windows.Media.DoubleCollection exclusions, TickVisibility maximumTickVisibility, TickVisibility minimumTickVisibility) {
            // A zero step would never move the walk forward, so no ticks are produced.
            if (0d == interval)
                return null;

            // Logarithmic stepping is used when it is asked for explicitly, or when the interval
            // type is Auto and the tick itself is logarithmic.
            var logarithmic = ((IntervalType.Auto == intervalType) && this.IsLogarithmic) || (IntervalType.Logarithmic == intervalType);
            // With base 1, Pow(1, n) is always 1, so the walk would never advance.
            if (logarithmic && (1d == interval))
                return null;

            // NaN means no interval was given: a logarithmic walk falls back to the logarithmic
            // base, and a linear walk produces nothing.
            if (double.IsNaN(interval)) {
                if (!logarithmic)
                    return null;
                interval = this.LogarithmicBase;
            }

            var origin = this.IntervalOrigin;
            var maximum = this.Maximum;
            var minimum = this.Minimum;
            // A sweep that normalizes to zero closes the circle, so the minimum sits at the
            // maximum's angle and the minimum end tick is held back where this flag is checked.
            var isFullCircle = (0d == AlgorithmHelper.NormalizeAngle(this.SweepAngle));

            // Normalize the range of values to include
            if (double.IsNaN(minimumValue))
                minimumValue = double.NegativeInfinity;
            // A NaN bound leaves that side of the range open.
            if (double.IsNaN(maximumValue))
                maximumValue = double.PositiveInfinity;
            // Swapping lets callers pass the bounds in either order.
            if (minimumValue > maximumValue) {
                var swapValue = minimumValue;
                minimumValue = maximumValue;
                maximumValue = swapValue;
            }

            // Hide the end ticks that are excluded
            if (null != exclusions) {
                // An excluded end value is downgraded to Never even when it was requested as
                // Always.
                if ((TickVisibility.Never != maximumTickVisibility) && exclusions.Contains(maximum))
                    maximumTickVisibility = TickVisibility.Never;
                if ((TickVisibility.Never != minimumTickVisibility) && exclusions.Contains(minimum))
                    minimumTickVisibility = TickVisibility.Never;
            }

            // Create the result
            var result = new System.Windows.Media.DoubleCollection();
            // The exponent starts at 0, so the first logarithmic step is base^0 = 1.
            var power = 0;

            // End ticks added here bypass the minimumValue/maximumValue filter. The maximum is
            // added up front only for Always; with OnInterval it is added only if a step lands on
            // it.
            if (IntervalOrigin.Minimum == origin) {
                if (TickVisibility.Always == maximumTickVisibility)
                    result.Add(maximum);
                if ((TickVisibility.Never != minimumTickVisibility) && !isFullCircle)
                    result.Add(minimum);

                // Walk up the tick values from the minimum
                var value = minimum;
                // Logarithmic values are minimum+1, minimum+base, minimum+base^2 and so on; with
                // minimum 0, maximum 1000 and base 10 they are 1, 10, 100 and, under OnInterval,
                // 1000.
                if (logarithmic)
                    value += System.Math.Pow(interval, power++);
                do {
                    // Interior values always qualify. The maximum qualifies only under OnInterval
                    // and when AreClose matches it, which tolerates drift from repeated addition:
                    // with 0..10 and step 2.5 this yields 2.5, 5, 7.5 and then 10.
                    if (((value > minimum) && (value < maximum)) ||
                        ((TickVisibility.OnInterval == maximumTickVisibility) && DoubleHelper.AreClose(value, maximum))) {
                        if ((value >= minimumValue) && (value <= maximumValue) && !DoubleHelper.Contains(exclusions, value))
                            result.Add(value);
                    }

                    // Each logarithmic value is recomputed from the minimum instead of being
                    // accumulated.
                    if (logarithmic)
                        value = minimum + System.Math.Pow(interval, power++);
                    else
                        value += interval;
                } while (!(value > maximum));
            }
            else if (IntervalOrigin.Maximum == origin) {
                // Mirror of the minimum-origin case: the maximum is added unless Never, and the
                // minimum only for Always on a partial arc.
                if (TickVisibility.Never != maximumTickVisibility)
                    result.Add(maximum);
                if ((TickVisibility.Always == minimumTickVisibility) && !isFullCircle)
                    result.Add(minimum);

                // Walk down the tick values from the maximum
                var value = maximum;
                // Logarithmic values are maximum-1, maximum-base, maximum-base^2 and so on.
                if (logarithmic)
                    value -= System.Math.Pow(interval, power++);
                do {
                    if (((value > minimum) && (value < maximum)) ||
                        ((TickVisibility.OnInterval == minimumTickVisibility) && DoubleHelper.AreClose(value, minimum) && !isFullCircle)) {
                        if ((value >= minimumValue) && (value <= maximumValue) && !DoubleHelper.Contains(exclusions, value))
                            result.Add(value);
                    }

                    if (logarithmic)
                        value = maximum - System.Math.Pow(interval, power++);
                    else
                        value -= interval;
                } while (!(value < minimum));
            }
            else if (IntervalOrigin.Zero == origin) {
                // Counting from zero, the end ticks are added up front only for Always.
                if (TickVisibility.Always == maximumTickVisibility)
                    result.Add(maximum);
                if ((TickVisibility.Always == minimumTickVisibility) && !isFullCircle)
                    result.Add(minimum);

                // Walk down the tick values from zero
                var value = 0d;
                // The downward walk starts at zero itself, so zero is considered here. Logarithmic
                // values go 0, -1, -base, -base^2.
                if (minimum <= 0d) {
                    do {
                        if (((value > minimum) && (value < maximum)) ||
                            ((TickVisibility.OnInterval == maximumTickVisibility) && DoubleHelper.AreClose(value, maximum)) ||
                            ((TickVisibility.OnInterval == minimumTickVisibility) && DoubleHelper.AreClose(value, minimum) && !isFullCircle)) {
                            if ((value >= minimumValue) && (value <= maximumValue) && !DoubleHelper.Contains(exclusions, value))
                                result.Add(value);
                        }

                        if (logarithmic)
                            value = -System.Math.Pow(interval, power++);
                        else
                            value -= interval;
                    } while (!(value < minimum));
                }

                // Walk up the tick values from zero
                if (maximum > 0d) {
                    // The walk is reset for the upward pass.
                    value = 0d;
                    power = 0;
                    do {
                        // Zero was already handled by the downward pass (or lies below the
                        // minimum), so it is skipped here.
                        if (0d != value) {
                            if (((value > minimum) && (value < maximum)) ||
                                ((TickVisibility.OnInterval == maximumTickVisibility) && DoubleHelper.AreClose(value, maximum)) ||
                                ((TickVisibility.OnInterval == minimumTickVisibility) && DoubleHelper.AreClose(value, minimum))) {
                                if ((value >= minimumValue) && (value <= maximumValue) && !DoubleHelper.Contains(exclusions, value))
                                    result.Add(value);
                            }
                        }

                        // Logarithmic values go 1, base, base^2 and so on.
                        if (logarithmic)
                            value = System.Math.Pow(interval, power++);
                        else
                            value += interval;
                    } while (!(value > maximum));
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the angle for the value.
        /// </summary>
        /// <param name="value">A <see cref="double"/> value.</param>
        /// <returns>A <see cref="double"/> value.</returns>
        protected double CalculateAngle(double value) {
            var min = this.Minimum;
            var max = this.Maximum;
            var startAngle = this.StartAngle;
            var sweepAngle = this.SweepAngle;

            // A zero-width range would divide by zero, so every value maps to the start angle, or
            // to the arc's far end when reversed.
            if (min == max) {
                if (IsReversed)
                    return AlgorithmHelper.NormalizeAngle(startAngle + sweepAngle);
                return AlgorithmHelper.NormalizeAngle(startAngle);
            }

            // Clamp the value to the scale
            if (value < min)
                value = min;
            else if (value > max)
                value = max;

            // The offset is the value's share of the sweep between log(min) and log(max).
            if (IsLogarithmic) {
                var logBase = this.LogarithmicBase;
                var valueOffset = 0d;

                // A value of 0 stays at offset 0. When the minimum is 0, whose log is infinite,
                // the position becomes log(value)/log(max): with base 10, max 1000 and sweep 270,
                // value 10 gives 90.
                if (0d != value) {
                    if (0d != min)
                        valueOffset = sweepAngle * (System.Math.Log(value, logBase) - System.Math.Log(min, logBase)) / (System.Math.Log(max, logBase) - System.Math.Log(min, logBase));
                    else
                        valueOffset = sweepAngle * System.Math.Log(value, logBase) / System.Math.Log(max, logBase);
                }

                if (IsReversed)
                    return AlgorithmHelper.NormalizeAngle(startAngle + sweepAngle - valueOffset);
                return AlgorithmHelper.NormalizeAngle(startAngle + valueOffset);
            }
            else {
                // Example: with min 0, max 100, start 135 and sweep 270, each unit is 2.7 degrees,
                // so 25 maps to 202.5, or to 337.5 when reversed.
                var anglePerValue = sweepAngle / (max - min);

                if (IsReversed)
                    return AlgorithmHelper.NormalizeAngle(startAngle + (max - value) * anglePerValue);
                return AlgorithmHelper.NormalizeAngle(startAngle + (value - min) * anglePerValue);
            }
        }
        #endregion


        #region Protected Properties
        /// <summary>
        /// Gets the radius available for use by the tick.
        /// </summary>
        protected double Radius {
            get {
                // The radius Unit is resolved against half the smaller dimension; a 200×100
                // element gives a 50-pixel limit.
                var limitValue = System.Math.Min(this.ActualWidth / 2d, this.ActualHeight / 2d);
                return ((QuaneniaSoftware.Windows.Unit)this.GetValue(CircularScale.RadiusProperty)).GetPixels(limitValue);
            }
        }

        /// <summary>
        /// Gets the offset, in pixels, where the scale bar is drawn.
        /// </summary>
        protected double ScaleBarExtent {
            // The bar extent is resolved relative to the radius, so it scales with it.
            get { return ScaleBase.GetBarExtent(this).GetPixels(this.Radius); }
        }

        /// <summary>
        /// Gets the start angle of the circular scale.
        /// </summary>
        protected double StartAngle {
            // Read from the CircularScale property stored on this element.
            get { return (double)this.GetValue(CircularScale.StartAngleProperty); }
        }

        /// <summary>
        /// Gets the sweep angle of the circular scale.
        /// </summary>
        protected double SweepAngle {
            // A normalized value of zero is treated as a full circle by GetIntervalValues.
            get { return (double)this.GetValue(CircularScale.SweepAngleProperty); }
        }
        #endregion
    }
}
