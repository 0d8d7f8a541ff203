#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media.Animation;
#if CODE_ANALYSIS
	using System.Diagnostics.CodeAnalysis;
#endif

	/// <summary>The base class for pointers that move along a linear gauge scale.</summary>
	/// <remarks>
	///  <c>LinearPointerBase</c> is abstract.
	/// </remarks>
	[System.ComponentModel.DesignTimeVisible(false)]
	public abstract class LinearPointerBase : PointerBase
	{

		// The storyboard used when animating
		private Storyboard dampeningStoryboard = null;

		/// <summary>
		/// Identifies the ValueExtent dependency property.
		/// </summary>
		protected static readonly DependencyProperty ValueExtentProperty = DependencyProperty.Register("ValueExtent", typeof(double), typeof(LinearPointerBase),
			new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnValueExtentChanged)),
			new ValidateValueCallback(QuaneniaSoftware.Windows.Data.ValidationHelper.ValidateDoubleIsPositive));

		/// <summary>
		/// Initializes the <c>LinearPointerBase</c> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static LinearPointerBase()
		{
			TickSetBase.IsLogarithmicProperty.OverrideMetadata(
				typeof(LinearPointerBase),
				new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsLogarithmicChanged)));
			TickSetBase.IsReversedProperty.OverrideMetadata(
				typeof(LinearPointerBase),
				new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsReversedChanged)));
			TickSetBase.MaximumProperty.OverrideMetadata(
				typeof(LinearPointerBase),
				new FrameworkPropertyMetadata(new PropertyChangedCallback(OnMaximumChanged)));
			TickSetBase.MinimumProperty.OverrideMetadata(
				typeof(LinearPointerBase),
				new FrameworkPropertyMetadata(new PropertyChangedCallback(OnMinimumChanged)));
			PointerBase.ValueProperty.OverrideMetadata(
				typeof(LinearPointerBase),
				new FrameworkPropertyMetadata(new PropertyChangedCallback(OnValueChanged)));
		}

		/// <summary>
		/// Called when the <see cref="TickSetBase.IsLogarithmicProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnIsLogarithmicChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateValueExtent();
		}

		/// <summary>
		/// Called when the <see cref="TickSetBase.IsReversedProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnIsReversedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateValueExtent();
		}

		/// <summary>
		/// Called when the <see cref="TickSetBase.MaximumProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateValueExtent();
		}

		/// <summary>
		/// Called when the <see cref="TickSetBase.MinimumProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateValueExtent();
		}

		/// <summary>
		/// Called when the <see cref="PointerBase.ValueProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateValueExtent();
		}

		/// <summary>
		/// Called when the <see cref="ValueExtentProperty"/> is changed.
		/// </summary>
		/// <param name="d">The dependency object being updated.</param>
		/// <param name="e">
		/// Event data that provides information about the old and new values of this property, as well as any information regarding
		/// validation and coerced values.
		/// </param>
		private static void OnValueExtentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LinearPointerBase p = (LinearPointerBase)d;
			p.UpdateDisplayValue();
		}

		/// <summary>
		/// Returns the value that corresponds with the specified point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>The resulting value.</returns>
		protected override double CalculateValue(Point point) {
			if (this.Orientation == System.Windows.Controls.Orientation.Horizontal) {
				double barStart = (this.ActualWidth / 2d) - (this.ScaleBarExtent / 2d);
				return this.CalculateValue(Math.Max(point.X - barStart, 0d));
			}
			else {
				double barEnd = (this.ActualHeight / 2d) + (this.ScaleBarExtent / 2d);
				return this.CalculateValue(Math.Max(barEnd - point.Y, 0d));
			}
		}

		/// <summary>
		/// Returns the value that corresponds with the specified extent value.
		/// </summary>
		/// <param name="extent">The extent.</param>
		/// <returns>The resulting value.</returns>
		protected double CalculateValue(double extent) {
			double min = this.Minimum;
			double max = this.Maximum;
			double scaleBarExtent = this.ScaleBarExtent;
			double result;

			// Check for an empty range
			if (min == max) {
				if (this.IsReversed)
					return this.Maximum;
				else
					return this.Minimum;
			}

			bool isLogarithmic = this.IsLogarithmic;
			double logBase = this.LogarithmicBase;
			double factor = (max - min) / scaleBarExtent;

			// Logarithmic
			if (isLogarithmic) {
				if (min == 0d)
					factor = Math.Log(max, logBase) / scaleBarExtent;
				else {
					factor = (Math.Log(max, logBase) - Math.Log(min, logBase)) / scaleBarExtent;
					min = Math.Log(min, logBase);
				}
			}

			if (this.IsReversed)
				result = ((scaleBarExtent - extent) * factor) + min;
			else
				result = (extent * factor) + min;

			// Keep within range
			if (result < min)
				result = min;
			if (result > max)
				result = max;

			if (isLogarithmic)
				result = Math.Pow(logBase, result);

			// Return
			return result;
		}

		/// <summary>
		/// Returns the extent  that corresponds with the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The resulting extent.</returns>
		protected double CalculateExtent(double value) {
			double min = this.Minimum;
			double max = this.Maximum;
			double scaleBarExtent = this.ScaleBarExtent;
			double result;

			// Check for an empty range
			if (min == max) {
				if (this.IsReversed)
					return scaleBarExtent;
				else
					return 0d;
			}

			// Keep within range
			if (value < min)
				value = min;
			else if (value > max)
				value = max;

			// Logarithmic
			if (this.IsLogarithmic) {
				double logBase = this.LogarithmicBase;
				result = 0d;
				if (value != 0d) {
					if (min == 0d)
						result = scaleBarExtent * Math.Log(value, logBase) / Math.Log(max, logBase);
					else
						result = scaleBarExtent * (Math.Log(value, logBase) - Math.Log(min, logBase)) / (Math.Log(max, logBase) - Math.Log(min, logBase));
				}
			}

			// Linear
			else {
				double factor = scaleBarExtent / (max - min);
				if (this.IsReversed)
					return (max - value) * factor;
				else
					return (value - min) * factor;
			}

			// Return
			if (this.IsReversed)
				return scaleBarExtent - result;
			else
				return result;
		}

		/// <summary>
		/// Occurs when the size of this element changes.
		/// </summary>
		/// <param name="sizeInfo">Details of the old and new size.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			this.UpdateValueExtent();
			base.OnRenderSizeChanged(sizeInfo);
		}

		/// <summary>
		/// Gets the orientation of the <see cref="LinearGauge"/> control.
		/// </summary>
		/// <remarks>
		/// This uses <see cref="LinearGauge.OrientationProperty"/> from the <see cref="LinearGauge"/> element to which it is applied.
		/// </remarks>
		/// <value>One of the <see cref="System.Windows.Controls.Orientation"/> values.</value>
		protected System.Windows.Controls.Orientation Orientation {
			get { return (System.Windows.Controls.Orientation)this.GetValue(LinearGauge.OrientationProperty); }
		}

		/// <summary>
		/// Gets the ascent of the scale bar.
		/// </summary>
		/// <value>A <c>Double</c> value.</value>
		protected double ScaleBarAscent {
			get {
				Unit unit = LinearScale.GetBarAscent(this);
				if (this.Orientation == System.Windows.Controls.Orientation.Horizontal)
					return unit.GetPixels(this.ActualHeight);
				else
					return unit.GetPixels(this.ActualWidth);
			}
		}

		/// <summary>
		/// Gets the extent of the scale bar.
		/// </summary>
		/// <value>A <c>Double</c> value.</value>
		protected double ScaleBarExtent {
			get {
				Unit unit = ScaleBase.GetBarExtent(this);
				if (this.Orientation == System.Windows.Controls.Orientation.Horizontal)
					return unit.GetPixels(this.ActualWidth);
				else
					return unit.GetPixels(this.ActualHeight);
			}
		}

		/// <summary>
		/// Updates the display value.
		/// </summary>
		protected virtual void UpdateDisplayValue() {
			this.DisplayValue = this.CalculateValue(this.ValueExtent);
		}

		/// <summary>
		/// Updates the value extent.
		/// </summary>
		protected virtual void UpdateValueExtent() {
			if (this.dampeningStoryboard != null)
				this.dampeningStoryboard.Children.Clear();
			else
				this.dampeningStoryboard = new Storyboard();

			// Animate on value change
			double startExtent = this.ValueExtent;
			double endExtent = this.CalculateExtent(this.ThrottledValue);
			if ((this.IsInitialized) && ((!this.IsDragging) || (this.IsDraggingAnimated))) {
				Duration maxDuration = this.DampeningMaximumDuration;
				double maxDurationInMs = (maxDuration.HasTimeSpan ? maxDuration.TimeSpan.TotalMilliseconds : 0);

				Duration minDuration = this.DampeningMinimumDuration;
				double minDurationInMs = (minDuration.HasTimeSpan ? minDuration.TimeSpan.TotalMilliseconds : 0);
				if (minDurationInMs > maxDurationInMs)
					minDurationInMs = maxDurationInMs;

				double scaleBarExtent = this.ScaleBarExtent;
				if ((maxDurationInMs != 0d) && (scaleBarExtent != 0d)) {
					// Create the storyboard with our calculated movement duration
					double estimatedDurationInMs = minDurationInMs + ((maxDurationInMs - minDurationInMs) * (Math.Abs(endExtent - startExtent) / scaleBarExtent));
					Duration duration = new Duration(TimeSpan.FromMilliseconds(estimatedDurationInMs));

					// Create the moveAnimation
					DoubleAnimation moveAnimation = new DoubleAnimation(startExtent, endExtent, duration, FillBehavior.HoldEnd);
					Storyboard.SetTargetProperty(moveAnimation, new PropertyPath(ValueExtentProperty));
					this.dampeningStoryboard.Children.Add(moveAnimation);
				}
			}

			// Set value and update display
			if (this.dampeningStoryboard.Children.Count > 0) {
				this.dampeningStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, false);
			}
			else {
				this.BeginAnimation(ValueExtentProperty, null);
				this.ValueExtent = endExtent;
			}

		}

		#region ValueExtent Property

		/// <summary>
		/// Gets or sets the extent of the placement of the value of this <c>LinearPointerBase</c>.
		/// </summary>
		/// <value>A <c>Double</c> value that indicates the extent of the placement of the value.</value>
		protected double ValueExtent {
			get { return (double)this.GetValue(ValueExtentProperty); }
			set { this.SetValue(ValueExtentProperty, value); }
		}

		#endregion

	}
}
