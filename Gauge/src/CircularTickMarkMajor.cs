using System;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents the major tick marks of a <see cref="CircularScale" />, drawn at each major interval.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class CircularTickMarkMajor : CircularTickMarkBase
	{
		/// <summary>Identifies the <see cref="MaximumTickVisibility"/> dependency property.</summary>
		public static readonly DependencyProperty MaximumTickVisibilityProperty
			= LinearTickMarkMajor.MaximumTickVisibilityProperty.AddOwner(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="MinimumTickVisibility"/> dependency property.</summary>
		public static readonly DependencyProperty MinimumTickVisibilityProperty
			= LinearTickMarkMajor.MinimumTickVisibilityProperty.AddOwner(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="SkipValues"/> dependency property.</summary>
		public static readonly DependencyProperty SkipValuesProperty
			= LinearTickMarkMajor.SkipValuesProperty.AddOwner(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Returns the values of the major interval, less the skipped values.</summary>
		protected override DoubleCollection GetValues() {
			return GetIntervalValues(Double.NaN, Double.NaN, SkipValues, MaximumTickVisibility, MinimumTickVisibility);
		}

		/// <summary>Gets or sets when the tick at the maximum is drawn.</summary>
		public TickVisibility MaximumTickVisibility {
			get { return (TickVisibility)GetValue(MaximumTickVisibilityProperty); }
			set { SetValue(MaximumTickVisibilityProperty, value); }
		}

		/// <summary>Gets or sets when the tick at the minimum is drawn.</summary>
		public TickVisibility MinimumTickVisibility {
			get { return (TickVisibility)GetValue(MinimumTickVisibilityProperty); }
			set { SetValue(MinimumTickVisibilityProperty, value); }
		}

		/// <summary>Gets or sets the values at which no tick is drawn.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public DoubleCollection SkipValues {
			get { return (DoubleCollection)GetValue(SkipValuesProperty); }
			set { SetValue(SkipValuesProperty, value); }
		}
	}
}
