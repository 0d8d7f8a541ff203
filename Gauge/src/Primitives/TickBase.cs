namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Represents the base class of ticks (marks and labels) drawn at intervals along a scale.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class TickBase : GaugeElement {

		/// <summary>Identifies the <see cref="Angle"/> dependency property.</summary>
		public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(nameof(Angle), typeof(double), typeof(TickBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderBrush"/> dependency property.</summary>
		public static readonly DependencyProperty BorderBrushProperty = ScaleBase.BorderBrushProperty.AddOwner(typeof(TickBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderDashStyle"/> dependency property.</summary>
		public static readonly DependencyProperty BorderDashStyleProperty = ScaleBase.BorderDashStyleProperty.AddOwner(typeof(TickBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderWidth"/> dependency property.</summary>
		public static readonly DependencyProperty BorderWidthProperty = ScaleBase.BorderWidthProperty.AddOwner(typeof(TickBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="HasDropShadow"/> dependency property.</summary>
		public static readonly DependencyProperty HasDropShadowProperty = ToolTipService.HasDropShadowProperty.AddOwner(typeof(TickBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="IntervalOrigin"/> dependency property.</summary>
		public static readonly DependencyProperty IntervalOriginProperty = DependencyProperty.Register(nameof(IntervalOrigin), typeof(IntervalOrigin), typeof(TickBase), new FrameworkPropertyMetadata(IntervalOrigin.Minimum, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="MajorInterval"/> dependency property.</summary>
		public static readonly DependencyProperty MajorIntervalProperty = DependencyProperty.Register(nameof(MajorInterval), typeof(double), typeof(TickBase), new FrameworkPropertyMetadata(10d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="MajorIntervalType"/> dependency property.</summary>
		public static readonly DependencyProperty MajorIntervalTypeProperty = DependencyProperty.Register(nameof(MajorIntervalType), typeof(IntervalType), typeof(TickBase), new FrameworkPropertyMetadata(IntervalType.Auto, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="MinorInterval"/> dependency property.</summary>
		public static readonly DependencyProperty MinorIntervalProperty = DependencyProperty.Register(nameof(MinorInterval), typeof(double), typeof(TickBase), new FrameworkPropertyMetadata(2d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="MinorIntervalType"/> dependency property.</summary>
		public static readonly DependencyProperty MinorIntervalTypeProperty = DependencyProperty.Register(nameof(MinorIntervalType), typeof(IntervalType), typeof(TickBase), new FrameworkPropertyMetadata(IntervalType.Auto, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="ScaleOffset"/> dependency property.</summary>
		public static readonly DependencyProperty ScaleOffsetProperty = DependencyProperty.Register(nameof(ScaleOffset), typeof(Unit), typeof(TickBase), new FrameworkPropertyMetadata(Unit.Pixel(0d), FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="ScalePlacement"/> dependency property.</summary>
		public static readonly DependencyProperty ScalePlacementProperty = DependencyProperty.Register(nameof(ScalePlacement), typeof(ScalePlacement), typeof(TickBase), new FrameworkPropertyMetadata(ScalePlacement.Inside, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Gets or sets the angle, in degrees, by which each tick is turned.</summary>
		public double Angle {
			get => (double)this.GetValue(AngleProperty);
			set => this.SetValue(AngleProperty, value);
		}

		/// <summary>Gets or sets the brush of the ticks' border.</summary>
		public Brush BorderBrush {
			get => (Brush)this.GetValue(BorderBrushProperty);
			set => this.SetValue(BorderBrushProperty, value);
		}

		/// <summary>Gets or sets the dash style of the ticks' border.</summary>
		public DashStyle BorderDashStyle {
			get => (DashStyle)this.GetValue(BorderDashStyleProperty);
			set => this.SetValue(BorderDashStyleProperty, value);
		}

		/// <summary>Gets or sets the width of the ticks' border.</summary>
		public double BorderWidth {
			get => (double)this.GetValue(BorderWidthProperty);
			set => this.SetValue(BorderWidthProperty, value);
		}

		/// <summary>Gets or sets whether the ticks cast a shadow.</summary>
		public bool HasDropShadow {
			get => (bool)this.GetValue(HasDropShadowProperty);
			set => this.SetValue(HasDropShadowProperty, value);
		}

		/// <summary>Gets or sets the value from which the intervals are counted.</summary>
		public IntervalOrigin IntervalOrigin {
			get => (IntervalOrigin)this.GetValue(IntervalOriginProperty);
			set => this.SetValue(IntervalOriginProperty, value);
		}

		/// <summary>Gets or sets the interval between major ticks. The default is 10.</summary>
		public double MajorInterval {
			get => (double)this.GetValue(MajorIntervalProperty);
			set => this.SetValue(MajorIntervalProperty, value);
		}

		/// <summary>Gets or sets how the major interval is applied.</summary>
		public IntervalType MajorIntervalType {
			get => (IntervalType)this.GetValue(MajorIntervalTypeProperty);
			set => this.SetValue(MajorIntervalTypeProperty, value);
		}

		/// <summary>Gets or sets the interval between minor ticks. The default is 2.</summary>
		public double MinorInterval {
			get => (double)this.GetValue(MinorIntervalProperty);
			set => this.SetValue(MinorIntervalProperty, value);
		}

		/// <summary>Gets or sets how the minor interval is applied.</summary>
		public IntervalType MinorIntervalType {
			get => (IntervalType)this.GetValue(MinorIntervalTypeProperty);
			set => this.SetValue(MinorIntervalTypeProperty, value);
		}

		/// <summary>Gets or sets the distance between the ticks and the scale bar.</summary>
		public Unit ScaleOffset {
			get => (Unit)this.GetValue(ScaleOffsetProperty);
			set => this.SetValue(ScaleOffsetProperty, value);
		}

		/// <summary>Gets or sets where the ticks are placed relative to the scale bar.</summary>
		public ScalePlacement ScalePlacement {
			get => (ScalePlacement)this.GetValue(ScalePlacementProperty);
			set => this.SetValue(ScalePlacementProperty, value);
		}

		/// <summary>Gets whether the tick set spaces values logarithmically.</summary>
		protected bool IsLogarithmic => (bool)this.GetValue(TickSetBase.IsLogarithmicProperty);

		/// <summary>Gets whether the tick set is reversed.</summary>
		protected bool IsReversed => (bool)this.GetValue(TickSetBase.IsReversedProperty);

		/// <summary>Gets the logarithmic base of the tick set.</summary>
		protected double LogarithmicBase => (double)this.GetValue(TickSetBase.LogarithmicBaseProperty);

		/// <summary>Gets the maximum of the tick set.</summary>
		protected double Maximum => (double)this.GetValue(TickSetBase.MaximumProperty);

		/// <summary>Gets the minimum of the tick set.</summary>
		protected double Minimum => (double)this.GetValue(TickSetBase.MinimumProperty);
	}
}
