using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Gauge;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <see cref="LinearTick"/>
	/// <seealso cref="BoundedLinearTick"/>
	[DesignTimeVisible(false)]
	public abstract class LinearTickBase : TickBase {

		#region Internal Methods

		/// <summary>
		/// Generates custom tick layout values.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal DoubleCollection CalculateLayoutValues(double startValue, double endValue, DoubleCollection additionalValues, TickVisibility maximumVisibility, TickVisibility minimumVisibility) {
			return CalculateLayoutValues(this.MajorInterval, this.MajorIntervalType, startValue, endValue, additionalValues, maximumVisibility, minimumVisibility);
		}

		/// <summary>
		/// Generates custom tick layout values.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal DoubleCollection CalculateLayoutValues(double startValue, double endValue, DoubleCollection additionalValues) {

			// Create major interval and reuse its values
			DoubleCollection majorIntervalValues = this.CalculateLayoutValues(startValue, endValue, additionalValues, TickVisibility.Never, TickVisibility.Never);
			// Minor ticks are worked out on the whole grid and the major positions are then taken
			// out, so a minor tick never draws on top of a major one.
			DoubleCollection minorIntervalValues = this.CalculateLayoutValues(this.MinorInterval, this.MinorIntervalType, startValue, endValue, additionalValues, TickVisibility.Never, TickVisibility.Never);

			// Remove major interval values from the minor interval and return the array
			DoubleHelper.RemoveAll(minorIntervalValues, majorIntervalValues);
			// This can be null when either interval is zero or otherwise yields no layout.
			return minorIntervalValues;
		}

		/// <summary>
		/// Generates custom tick layout values.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private DoubleCollection CalculateLayoutValues(double interval, IntervalType intervalType, double startValue, double endValue, DoubleCollection additionalValues, TickVisibility maximumVisibility, TickVisibility minimumVisibility) {
			bool isLogarithmic;
			IntervalOrigin origin;
			double maxValue, minValue;
			double tickValue, temp;
			DoubleCollection values;
			int power;

			// Invalid interval
			if (0d == interval)
				return null;

			// Determine whether the ticks are spaced logarithmically
			isLogarithmic = false;
			// A universal interval type follows the tick's own logarithmic setting, while an
			// explicit type overrides it.
			if ((IntervalType.Auto == intervalType) ? this.IsLogarithmic : (IntervalType.Logarithmic == intervalType)) {
				isLogarithmic = true;

				// Identity logarithmic
				if (1d == interval)
					return null;
			}

			// Default interval
			if (double.IsNaN(interval)) {
				if (!isLogarithmic)
					return null;
				// A NaN interval means the default spacing, which exists only for logarithmic
				// ticks and equals the logarithmic base.
				interval = this.LogarithmicBase;
			}

			origin = this.IntervalOrigin;
			maxValue = this.Maximum;
			minValue = this.Minimum;

			// Open ends and reverse start and end
			if (double.IsNaN(startValue))
				startValue = double.NegativeInfinity;
			if (double.IsNaN(endValue))
				endValue = double.PositiveInfinity;
			// Start and end may arrive in either order; they are swapped so later range tests can
			// assume start is not above end.
			if (startValue > endValue) {
				temp = startValue;
				startValue = endValue;
				endValue = temp;
			}

			// Hide the maximum and minimum ticks when additional values already mark them
			if (additionalValues != null) {
				// When additional values already hold an end of the range, that end tick is
				// dropped so the same value is not drawn twice.
				if ((TickVisibility.Never != maximumVisibility) && additionalValues.Contains(maxValue))
					maximumVisibility = TickVisibility.Never;
				if ((TickVisibility.Never != minimumVisibility) && additionalValues.Contains(minValue))
					minimumVisibility = TickVisibility.Never;
			}

			values = new DoubleCollection();
			power = 0;

			switch (origin) {
				case QuaneniaSoftware.Windows.Controls.Gauge.IntervalOrigin.Minimum:
					if (TickVisibility.Always == maximumVisibility)
						values.Add(maxValue);
					if (TickVisibility.Never != minimumVisibility)
						values.Add(minValue);

					// Walk up from the minimum
					tickValue = minValue;
					// The first logarithmic step adds interval to the power 0, which is 1, so the
					// walk starts one unit above the minimum rather than on it.
					if (isLogarithmic)
						tickValue += System.Math.Pow(interval, power++);
					// The loop body always runs at least once and stops only once the tick passes
					// the maximum, so a negative or NaN interval would never end on even spacing.
					do {
						if (((tickValue > minValue) && (tickValue < maxValue)) ||
							((TickVisibility.OnInterval == maximumVisibility) && DoubleHelper.AreClose(tickValue, maxValue))) {
							if ((tickValue >= startValue) && (tickValue <= endValue) && !DoubleHelper.Contains(additionalValues, tickValue))
								values.Add(tickValue);
						}

						if (isLogarithmic)
							tickValue = minValue + System.Math.Pow(interval, power++);
						else
							tickValue += interval;
					} while (!(tickValue > maxValue));
					break;

				case QuaneniaSoftware.Windows.Controls.Gauge.IntervalOrigin.Maximum:
					if (TickVisibility.Never != maximumVisibility)
						values.Add(maxValue);
					if (TickVisibility.Always == minimumVisibility)
						values.Add(minValue);

					// Walk down from the maximum
					tickValue = maxValue;
					if (isLogarithmic)
						tickValue -= System.Math.Pow(interval, power++);
					do {
						if (((tickValue > minValue) && (tickValue < maxValue)) ||
							((TickVisibility.OnInterval == minimumVisibility) && DoubleHelper.AreClose(tickValue, minValue))) {
							if ((tickValue >= startValue) && (tickValue <= endValue) && !DoubleHelper.Contains(additionalValues, tickValue))
								values.Add(tickValue);
						}

						if (isLogarithmic)
							tickValue = maxValue - System.Math.Pow(interval, power++);
						else
							tickValue -= interval;
					} while (!(tickValue < minValue));
					break;

				case QuaneniaSoftware.Windows.Controls.Gauge.IntervalOrigin.Zero:
					if (TickVisibility.Always == maximumVisibility)
						values.Add(maxValue);
					if (TickVisibility.Always == minimumVisibility)
						values.Add(minValue);

					// Walk down from zero
					tickValue = 0d;
					// Zero is added on this downward walk when it lies in range, which is why the
					// upward walk skips it.
					if (minValue <= 0d) {
						do {
							if (((tickValue > minValue) && (tickValue < maxValue)) ||
								((TickVisibility.OnInterval == maximumVisibility) && DoubleHelper.AreClose(tickValue, maxValue)) ||
								((TickVisibility.OnInterval == minimumVisibility) && DoubleHelper.AreClose(tickValue, minValue))) {
								if ((tickValue >= startValue) && (tickValue <= endValue) && !DoubleHelper.Contains(additionalValues, tickValue))
									values.Add(tickValue);
							}

							if (isLogarithmic)
								tickValue = -System.Math.Pow(interval, power++);
							else
								tickValue -= interval;
						} while (!(tickValue < minValue));
					}

					// Walk up from zero, which has already been handled
					if (maxValue > 0d) {
						tickValue = 0d;
						// The power restarts so the upward walk begins again at interval to the
						// power 0.
						power = 0;
						do {
							if (0d != tickValue) {
								if (((tickValue > minValue) && (tickValue < maxValue)) ||
									((TickVisibility.OnInterval == maximumVisibility) && DoubleHelper.AreClose(tickValue, maxValue)) ||
									((TickVisibility.OnInterval == minimumVisibility) && DoubleHelper.AreClose(tickValue, minValue))) {
									if ((tickValue >= startValue) && (tickValue <= endValue) && !DoubleHelper.Contains(additionalValues, tickValue))
										values.Add(tickValue);
								}
							}

							if (isLogarithmic)
								tickValue = System.Math.Pow(interval, power++);
							else
								tickValue += interval;
						} while (!(tickValue > maxValue));
					}
					break;
			}

			// Return values
			return values;
		}

		/// <summary>
		/// Calculates the extend along the bar relative to the provided value.
		/// </summary>
		/// <param name="value">The value to calculate an extend for.</param>
		/// <returns>The extent</returns>
		protected double CalculateExtent(double value) {
			double start, end, size;
			double logBase;
			double newExtend;

			start = this.Minimum;
			end = this.Maximum;
			size = this.ScaleBarExtent;

			// Empty range
			if (start == end)
				return (IsReversed ? size : 0d);

			// Keep the value within the range
			if (value < start)
				value = start;
			else if (value > end)
				value = end;

			if (IsLogarithmic) {
				logBase = this.LogarithmicBase;
				newExtend = 0d;
				// A value of zero keeps an extent of zero, since its logarithm cannot be taken.
				if (0d != value) {
					// A zero minimum cannot be logged, so the scale is measured from log 1
					// instead; with base 10, a maximum of 100 and value 10 this is half the size.
					if (0d == start)
						newExtend = size * System.Math.Log(value, logBase) / System.Math.Log(end, logBase);
					else
						newExtend = size * (System.Math.Log(value, logBase) - System.Math.Log(start, logBase)) / (System.Math.Log(end, logBase) - System.Math.Log(start, logBase));
				}
			}
			else {
				// On even spacing this holds pixels per unit rather than an extent; with a range
				// of 0 to 50 over 200 pixels it is 4, and a value of 10 gives 40 pixels.
				newExtend = size / (end - start); 
			}

			if (IsReversed) {
				if (IsLogarithmic) {
					return size - newExtend;
				}
				else {
					// Reversed scales measure from the maximum, so the maximum maps to 0 and the
					// minimum to the full size.
					return (end - value) * newExtend; 
				} 
			}
			else {
				if (IsLogarithmic) {
					return newExtend; 
				}
				else {
					return (value - start) * newExtend;
				}
			}
		} 

		#endregion

		#region Protected Methods (Calculated)

		/// <summary>
		/// Gets the parent linear gauge's orientation.
		/// </summary>
		protected Orientation Orientation {
			get { return (Orientation)this.GetValue(QuaneniaSoftware.Windows.Controls.Gauge.LinearGauge.OrientationProperty); }
		}

		/// <summary>
		/// Gets the extent within which the bar drawn by the scale should reside on the axis perpendicular to the direction of the scale.
		/// </summary>
		protected double ScaleBarAscent {
			get {
				Unit barAscent = LinearScale.GetBarAscent(this);
				// A horizontal gauge sets its bar ascent against the height and its extent against
				// the width; a vertical one swaps them.
				if (Orientation.Horizontal == this.Orientation) {
					return barAscent.GetPixels(this.ActualHeight);
				}
				return barAscent.GetPixels(this.ActualWidth);
			}
		}

		/// <summary>
		/// Gets the extent within which the bar drawn by the scale should reside on the axis in the direction of scale.
		/// </summary>
		protected double ScaleBarExtent {
			get {
				Unit barExtent = ScaleBase.GetBarExtent(this);
				if (Orientation.Horizontal == this.Orientation) {
					return barExtent.GetPixels(this.ActualWidth);
				}
				return barExtent.GetPixels(this.ActualHeight);
			}
		}

		#endregion
	}
}
