using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a major label for a <see cref="LinearScale" />.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class LinearTickLabelMajor : LinearTickLabelBase
	{
		/// <summary>
		/// Identifies the <see cref="EndValue"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="EndValue"/> dependency property.</value>
		public static readonly DependencyProperty EndValueProperty
			= RangeBase.EndValueProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(Double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="MaximumTickVisibility"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="MaximumTickVisibility"/> dependency property.</value>
		public static readonly DependencyProperty MaximumTickVisibilityProperty
			= LinearTickMarkMajor.MaximumTickVisibilityProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="MinimumTickVisibility"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="MinimumTickVisibility"/> dependency property.</value>
		public static readonly DependencyProperty MinimumTickVisibilityProperty
			= LinearTickMarkMajor.MinimumTickVisibilityProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="SkipValues"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="SkipValues"/> dependency property.</value>
		public static readonly DependencyProperty SkipValuesProperty
			= LinearTickMarkMajor.SkipValuesProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="StartValue"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="StartValue"/> dependency property.</value>
		public static readonly DependencyProperty StartValueProperty
			= RangeBase.StartValueProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(Double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Gets or sets the end value for the scale in the same units as the <see cref="Minimum" /> and <see cref="Maximum" /> properties.
		/// </summary>
		/// <value>The end value for the scale in the same units as the <see cref="Minimum" /> and <see cref="Maximum" /> properties.</value>
		public double EndValue {
			get { return (double)GetValue(EndValueProperty); }
			set { SetValue(EndValueProperty, value); }
		}

		/// <summary>
		/// Determines which values to draw ticks for.
		/// </summary>
		/// <returns>A <see cref="DoubleCollection" />.</returns>
		protected override DoubleCollection GetValues() {
			return CalculateLayoutValues(
				StartValue,
				EndValue,
				SkipValues,
				MaximumTickVisibility,
				MinimumTickVisibility);
		}

		/// <summary>
		/// Gets or sets the maximum tick visibility.
		/// </summary>
		/// <value>The maximum tick visibility.</value>
		public TickVisibility MaximumTickVisibility {
			get { return (TickVisibility)GetValue(MaximumTickVisibilityProperty); }
			set { SetValue(MaximumTickVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum tick visibility.
		/// </summary>
		/// <value>The minimum tick visibility.</value>
		public TickVisibility MinimumTickVisibility {
			get { return (TickVisibility)GetValue(MinimumTickVisibilityProperty); }
			set { SetValue(MinimumTickVisibilityProperty, value); }
		}

	/// <summary>
	/// Gets or sets the values to skip while drawing labels.
	/// </summary>
	/// <value>The values to skip while drawing labels.</value>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	public DoubleCollection SkipValues {
		get { return (DoubleCollection)GetValue(SkipValuesProperty); }
			set { SetValue(SkipValuesProperty, value); }
		}

		/// <summary>
		/// Gets or sets the start value for the scale in the same units as the <see cref="Minimum" /> and <see cref="Maximum" /> properties.
		/// </summary>
		/// <value>The start value for the scale in the same units as the <see cref="Minimum" /> and <see cref="Maximum" /> properties.</value>
		public double StartValue {
			get { return (double)GetValue(StartValueProperty); }
			set { SetValue(StartValueProperty, value); }
		}
	}
}
