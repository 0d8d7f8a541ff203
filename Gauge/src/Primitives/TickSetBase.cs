namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	using System;
	using System.ComponentModel;
	using System.Windows;

	/// <summary>
	/// Represents the base class of a set of ticks, pointers and ranges sharing one value range.
	/// </summary>
	/// <remarks>The range properties are inherited, so the pointers, ranges and ticks inside the set read them.</remarks>
	[DesignTimeVisible(false)]
	public abstract class TickSetBase : GaugeElement {

		/// <summary>Identifies the attached <see cref="IsLogarithmic"/> dependency property.</summary>
		public static readonly DependencyProperty IsLogarithmicProperty = DependencyProperty.RegisterAttached(nameof(IsLogarithmic), typeof(bool), typeof(TickSetBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Identifies the attached <see cref="IsReversed"/> dependency property.</summary>
		public static readonly DependencyProperty IsReversedProperty = DependencyProperty.RegisterAttached(nameof(IsReversed), typeof(bool), typeof(TickSetBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Identifies the attached <see cref="LogarithmicBase"/> dependency property.</summary>
		public static readonly DependencyProperty LogarithmicBaseProperty = DependencyProperty.RegisterAttached(nameof(LogarithmicBase), typeof(double), typeof(TickSetBase), new FrameworkPropertyMetadata(10d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Identifies the attached <see cref="Maximum"/> dependency property.</summary>
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.RegisterAttached(nameof(Maximum), typeof(double), typeof(TickSetBase), new FrameworkPropertyMetadata(100d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Identifies the attached <see cref="Minimum"/> dependency property.</summary>
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.RegisterAttached(nameof(Minimum), typeof(double), typeof(TickSetBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>Gets or sets whether values are spaced logarithmically.</summary>
		public bool IsLogarithmic {
			get => (bool)this.GetValue(IsLogarithmicProperty);
			set => this.SetValue(IsLogarithmicProperty, value);
		}

		/// <summary>Gets or sets whether the maximum is at the start of the scale.</summary>
		public bool IsReversed {
			get => (bool)this.GetValue(IsReversedProperty);
			set => this.SetValue(IsReversedProperty, value);
		}

		/// <summary>Gets or sets the base of the logarithmic spacing. The default is 10.</summary>
		public double LogarithmicBase {
			get => (double)this.GetValue(LogarithmicBaseProperty);
			set => this.SetValue(LogarithmicBaseProperty, value);
		}

		/// <summary>Gets or sets the largest value. The default is 100.</summary>
		public double Maximum {
			get => (double)this.GetValue(MaximumProperty);
			set => this.SetValue(MaximumProperty, value);
		}

		/// <summary>Gets or sets the smallest value. The default is 0.</summary>
		public double Minimum {
			get => (double)this.GetValue(MinimumProperty);
			set => this.SetValue(MinimumProperty, value);
		}
	}
}
