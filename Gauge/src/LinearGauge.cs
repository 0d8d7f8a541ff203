using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a linear gauge: a rectangular gauge holding linear scales.</summary>
	/// <remarks>The orientation is inherited, so the scales and their elements read it.</remarks>
	[System.Windows.Markup.ContentProperty("Scales")]
	public class LinearGauge : RectangularGaugeBase
	{
		private LinearScaleCollection scales;

		/// <summary>Identifies the attached <see cref="Orientation"/> dependency property.</summary>
		public static readonly DependencyProperty OrientationProperty
			= DependencyProperty.RegisterAttached(nameof(Orientation), typeof(Orientation), typeof(LinearGauge), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Initializes a new instance of the <see cref="LinearGauge"/> class.</summary>
		public LinearGauge() {
			scales = new LinearScaleCollection(this);
		}

		/// <summary>Arranges the scales.</summary>
		protected override Size ArrangeOverride(Size finalSize) {
			foreach (LinearScale scale in Scales) {
				if (scale != null)
					scale.Arrange(new Rect(GetLocation(scale, finalSize), finalSize));
			}

			return base.ArrangeOverride(finalSize);
		}

		/// <summary>Gets an enumerator of the logical children.</summary>
		protected override IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, Scales); }
		}

		/// <summary>Measures the scales.</summary>
		protected override Size MeasureOverride(Size availableSize) {
			foreach (LinearScale scale in Scales)
				scale.Measure(availableSize);

			return base.MeasureOverride(availableSize);
		}

		/// <summary>Gets or sets whether the scales run horizontally or vertically.</summary>
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		/// <summary>Gets the scales of the gauge.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LinearScaleCollection Scales {
			get { return scales; }
		}
	}
}
