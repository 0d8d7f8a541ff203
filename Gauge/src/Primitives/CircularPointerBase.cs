/*
 * Converts between pointer values and angles on a circular scale and animates the pointer's angle.
 * A change to Value, or to the scale's minimum, maximum, logarithmic, reversed, start or sweep
 * settings, reaches UpdateValueAngle through static callbacks. That method computes a target angle
 * from ThrottledValue and either starts a dampening animation on ValueAngle or sets it directly.
 * Every ValueAngle change, including each animation frame, calls UpdateDisplayValue, which turns
 * StartAngle plus ValueAngle back into a value.
 */
namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using QuaneniaSoftware.Windows.Media;

	/// <summary>
	/// Represents the base class for a circular pointer element.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class CircularPointerBase : PointerBase
	{
		/// <summary>
		/// Reused by every UpdateValueAngle call: its children are cleared and at most one
		/// animation is added back each time.
		/// </summary>
		private Storyboard _dampeningStoryboard;

		/// <summary>
		/// Identifies the <see cref="PointerDirection"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PointerDirectionProperty = DependencyProperty.Register(nameof(PointerDirection), typeof(CircularPointerDirection), typeof(CircularPointerBase), new FrameworkPropertyMetadata(CircularPointerDirection.Normal, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the ValueAngle dependency property.
		/// </summary>
		protected static readonly DependencyProperty ValueAngleProperty = DependencyProperty.Register("ValueAngle", typeof(double), typeof(CircularPointerBase), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnValueAngleChanged, (dependencyObject, value) =>
		{
			// The coerce callback wraps the angle into 0 to 360, so 370 becomes 10 and -30 becomes
			// 330. Because the test is > rather than >=, 360 stays 360. Animation targets shifted
			// past 360 are wrapped here as well.
			var angle = (double) value;

			while (angle > 360)
				angle -= 360;

			while (angle < 0)
				angle += 360;

			return angle;
		}));

		/// <summary>
		/// Initializes static members of the <see cref="CircularPointerBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static CircularPointerBase()
		{
			// These metadata overrides make any change to the scale's range or shape recompute the
			// target angle.
			TickSetBase.IsLogarithmicProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			TickSetBase.IsReversedProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			TickSetBase.MaximumProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			TickSetBase.MinimumProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			CircularScale.StartAngleProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			CircularScale.SweepAngleProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnCalculationSourcePropertyChanged));
			// Value changes take the same path as the scale properties above.
			PointerBase.ValueProperty.OverrideMetadata(typeof(CircularPointerBase), new FrameworkPropertyMetadata(OnValuePropertyChanged));
		}

		/// <summary>
		/// Calculates the angle for a value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The angle.</returns>
		protected double CalculateAngle(double value)
		{
			var minimum = this.Minimum;
			var maximum = this.Maximum;
			var sweepAngle = this.SweepAngle;

			// Equal bounds would divide by zero in the formulas below, so a fixed end of the arc
			// is returned instead.
			if (minimum == maximum)
				return (this.IsReversed ? AlgorithmHelper.NormalizeAngle(sweepAngle) : 0);

			// The value is clamped into the range, so a pointer never goes past either end of the
			// arc.
			if (value < minimum)
				value = minimum;
			else if (value > maximum)
				value = maximum;

			if (this.IsLogarithmic)
			{
				double logBase = this.LogarithmicBase;
				double angle = 0;

				// A value of 0 would make the logarithm negative infinity, so the angle stays 0.
				// With a zero minimum, only the logarithms of the value and the maximum are used:
				// base 10, value 10, maximum 100 and sweep 270 give 270 * 1 / 2 = 135.
				if (0 != value)
				{
					if (0 != minimum)
						angle = sweepAngle * (Math.Log(value, logBase) - Math.Log(minimum, logBase)) / (Math.Log(maximum, logBase) - Math.Log(minimum, logBase));
					else
						angle = sweepAngle * Math.Log(value, logBase) / Math.Log(maximum, logBase);
				}

				return (this.IsReversed ? sweepAngle - angle : angle);
			}

			// Linear example: minimum 0, maximum 100, sweep 270 and value 25 give 67.5; when
			// reversed, 75 * 2.7 = 202.5.
			if (this.IsReversed)
				return (maximum - value) * (sweepAngle / (maximum - minimum));

			return (value - minimum) * (sweepAngle / (maximum - minimum));
		}

		/// <summary>
		/// Called when the value of <see cref="PointerBase.Value"/> should be calculated.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>The calculated value.</returns>
		protected override double CalculateValue(Point point)
		{
			// The angle is measured from the element's centre to the point.
			var centerPoint = new Point(this.ActualWidth / 2d, this.ActualHeight / 2d);
			var angle = AlgorithmHelper.GetAngle(centerPoint, point);

			return this.CalculateValue(angle);
		}

		/// <summary>
		/// Calculates the value from the specified angle.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <returns>The value.</returns>
		protected double CalculateValue(double angle)
		{
			var minimum = this.Minimum;
			var maximum = this.Maximum;

			// Exact hits on either end of the arc return the matching end value directly, without
			// any interpolation.
			if (minimum == maximum)
				return (this.IsReversed ? maximum : minimum);
			if (angle == this.StartAngle)
				return (this.IsReversed ? maximum : minimum);
			if (angle == AlgorithmHelper.NormalizeAngle(this.StartAngle + this.SweepAngle))
				return (this.IsReversed ? minimum : maximum);

			// pointerAngle is the offset of the angle from StartAngle, as returned by
			// AlgorithmHelper.GetAngle.
			var pointerAngle = AlgorithmHelper.GetAngle(this.StartAngle, angle);

			var sweepAngle = this.SweepAngle;

			// When the angle falls outside the arc, the gap of 360 minus sweep is split in half.
			// With sweep 270 the gap is 90: up to 45 degrees past the end snaps to the end value,
			// and the rest snaps to the start value.
			if (pointerAngle > sweepAngle)
			{
				var angleDelta = pointerAngle - sweepAngle;

				if (angleDelta <= (360d - sweepAngle) / 2d)
					return (this.IsReversed ? minimum : maximum);

				return (this.IsReversed ? maximum : minimum);
			}

			double result;
			if (this.IsLogarithmic)
			{
				double logBase = this.LogarithmicBase;

				// A zero minimum is replaced by 1 to avoid the logarithm of zero. Because this new
				// minimum is also used by the clamps below, results under 1 become 1.
				if (0 == minimum)
					minimum = 1;

				// Example: base 10, minimum 1, maximum 100 and sweep 270 give a coefficient of
				// 2/270. A pointerAngle of 135 then gives an exponent of 1 and a result of 10.
				double logarithmicCoefficient = (Math.Log(maximum, logBase) - Math.Log(minimum, logBase)) / sweepAngle;
				double value = this.IsReversed ? Math.Log(maximum, logBase) - (pointerAngle * logarithmicCoefficient) : (pointerAngle * logarithmicCoefficient) + Math.Log(minimum, logBase);

				result = Math.Pow(logBase, value);
			}
			else
			{
				double linearCoefficient = (maximum - minimum) / sweepAngle;
				result = this.IsReversed ? maximum - (pointerAngle * linearCoefficient) : (pointerAngle * linearCoefficient) + minimum;
			}

			// The result is clamped to guard against rounding pushing it slightly outside the
			// range.
			if (result < minimum)
				return minimum;

			if (result > maximum)
				return maximum;

			return result;
		}


		/// <summary>
		/// Gets or sets the pointer direction.
		/// </summary>
		/// <value>The pointer direction.</value>
		public CircularPointerDirection PointerDirection
		{
			get => (CircularPointerDirection) this.GetValue(PointerDirectionProperty);
			set => this.SetValue(PointerDirectionProperty, value);
		}

		/// <summary>
		/// Gets the scale radius.
		/// </summary>
		/// <value>The scale radius.</value>
		protected double Radius => ((Unit) this.GetValue(CircularScale.RadiusProperty)).GetPixels(Math.Min(this.ActualWidth / 2d, this.ActualHeight / 2d));

		/// <summary>
		/// Gets the bar extent.
		/// </summary>
		/// <value>The bar extent.</value>
		protected double ScaleBarExtent => ScaleBase.GetBarExtent(this).GetPixels(this.Radius);

		/// <summary>
		/// Gets the start angle.
		/// </summary>
		/// <value>The start angle.</value>
		protected double StartAngle => (double) this.GetValue(CircularScale.StartAngleProperty);

		/// <summary>
		/// Gets the sweep angle.
		/// </summary>
		/// <value>The sweep angle.</value>
		protected double SweepAngle => (double) this.GetValue(CircularScale.SweepAngleProperty);

		/// <summary>
		/// Updates the display value.
		/// </summary>
		protected virtual void UpdateDisplayValue()
		{
			// ValueAngle is relative to StartAngle, so StartAngle is added back before converting
			// to a value.
			this.DisplayValue = this.CalculateValue(this.StartAngle + this.ValueAngle);
		}

		/// <summary>
		/// Updates the value angle.
		/// </summary>
		protected virtual void UpdateValueAngle()
		{
			if (this._dampeningStoryboard == null)
				this._dampeningStoryboard = new Storyboard();
			else
				this._dampeningStoryboard.Children.Clear();

			var from = this.ValueAngle;
			var to = this.CalculateAngle(this.ThrottledValue);

			// The change is animated only once the element is initialized and either no drag is in
			// progress or drags are set to animate; otherwise the angle jumps straight to the
			// target.
			if (this.IsInitialized && (!this.IsDragging || this.IsDraggingAnimated))
			{
				var maximumDuration = this.DampeningMaximumDuration;

				// A duration without a TimeSpan counts as 0 milliseconds.
				var maximumMilliseconds = 0d;
				if (maximumDuration.HasTimeSpan)
					maximumMilliseconds = maximumDuration.TimeSpan.TotalMilliseconds;

				var minimumDuration = this.DampeningMinimumDuration;
				var minimumMilliseconds = 0d;
				if (minimumDuration.HasTimeSpan)
					minimumMilliseconds = minimumDuration.TimeSpan.TotalMilliseconds;

				// The minimum is capped at the maximum so that the duration formula never shrinks
				// as distance grows.
				if (minimumMilliseconds > maximumMilliseconds)
					minimumMilliseconds = maximumMilliseconds;

				var sweepAngle = this.SweepAngle;

				// A zero maximum duration skips the animation, and so does a zero sweep, which
				// would otherwise divide by zero below.
				if (0d != maximumMilliseconds && 0d != sweepAngle)
				{
					// On a full circle, the target is shifted by 360 to choose the travel
					// direction; coercion wraps the in-between values. For example, clockwise from
					// 350 to 10 moves the target to 370.
					if (360d == sweepAngle)
					{
						switch (this.PointerDirection)
						{
							case CircularPointerDirection.Clockwise:
								if (to < from)
									to += 360d;
								break;
							case CircularPointerDirection.Counterclockwise:
								if (from < to)
									to -= 360d;
								break;
							case CircularPointerDirection.ShortestDistance:
								// Example: from 350 to 10, a distance of 340 is larger than the
								// distance of 20 to 370, so the target becomes 370.
								if (Math.Abs(from - to) > Math.Abs(from - (to + 360d)))
									to += 360d;
								else if (Math.Abs(from - to) > Math.Abs(from - (to - 360d)))
									to -= 360d;
								break;
						}
					}

					// The duration grows linearly with the angular distance: minimum 100, maximum
					// 500, sweep 270 and distance 135 give 100 + 400 * 0.5 = 300 ms.
					var actualDurationMilliseconds = minimumMilliseconds + ((maximumMilliseconds - minimumMilliseconds) * (Math.Abs(to - from) / sweepAngle));
					var actualDuration = new Duration(TimeSpan.FromMilliseconds(actualDurationMilliseconds));
					var animation = new DoubleAnimation(from, to, actualDuration, FillBehavior.HoldEnd);
					Storyboard.SetTargetProperty(animation, new PropertyPath(ValueAngleProperty));
					this._dampeningStoryboard.Children.Add(animation);
				}
			}

			if (this._dampeningStoryboard.Children.Count > 0)
			{
				// SnapshotAndReplace replaces any animation that is already running on ValueAngle.
				this._dampeningStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace);
				return;
			}

			// Any animation on ValueAngle is removed first, because one that holds its end value
			// would otherwise mask the value set directly here.
			this.BeginAnimation(ValueAngleProperty, null);
			this.ValueAngle = to;
		}

		/// <summary>
		/// Gets or sets the angle of the value.
		/// </summary>
		/// <value>The angle of the value.</value>
		protected double ValueAngle
		{
			get => (double) this.GetValue(ValueAngleProperty);
			set => this.SetValue(ValueAngleProperty, value);
		}

		private static void OnValueAngleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var instance = (CircularPointerBase) dependencyObject;
			instance.UpdateDisplayValue();
		}

		private static void OnValuePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var instance = (CircularPointerBase) dependencyObject;
			instance.UpdateValueAngle();
		}

		private static void OnCalculationSourcePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var instance = (CircularPointerBase) dependencyObject;
			instance.UpdateValueAngle();
		}
	}
}
