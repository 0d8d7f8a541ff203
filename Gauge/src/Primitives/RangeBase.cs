namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Represents the base class for a range plot element.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class RangeBase : GaugeElement
	{
		/// <summary>
		/// Identifies the <see cref="Background"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundProperty = ScaleBase.BackgroundProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(Brushes.DarkGoldenrod, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BorderBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BorderBrushProperty = ScaleBase.BorderBrushProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BorderDashStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BorderDashStyleProperty = ScaleBase.BorderDashStyleProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BorderWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BorderWidthProperty = ScaleBase.BorderWidthProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="EndValue"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register(nameof(EndValue), typeof(double), typeof(RangeBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="HasDropShadow"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HasDropShadowProperty = ToolTipService.HasDropShadowProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="ScaleOffset"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleOffsetProperty = TickBase.ScaleOffsetProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(Unit.Pixel(0d), FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="ScalePlacement"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ScalePlacementProperty = TickBase.ScalePlacementProperty.AddOwner(typeof(RangeBase), new FrameworkPropertyMetadata(ScalePlacement.Overlay, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="StartValue"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register(nameof(StartValue), typeof(double), typeof(RangeBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Gets or sets the background.
		/// </summary>
		/// <value>The background.</value>
		public Brush Background
		{
			get => (Brush) this.GetValue(BackgroundProperty);
			set => this.SetValue(BackgroundProperty, value);
		}

		/// <summary>
		/// Gets or sets the border brush.
		/// </summary>
		/// <value>The border brush.</value>
		public Brush BorderBrush
		{
			get => (Brush) this.GetValue(BorderBrushProperty);
			set => this.SetValue(BorderBrushProperty, value);
		}

		/// <summary>
		/// Gets or sets the border dash style.
		/// </summary>
		/// <value>The border dash style.</value>
		public DashStyle BorderDashStyle
		{
			get => (DashStyle) this.GetValue(BorderDashStyleProperty);
			set => this.SetValue(BorderDashStyleProperty, value);
		}

		/// <summary>
		/// Gets or sets the border width.
		/// </summary>
		/// <value>The border width.</value>
		public double BorderWidth
		{
			get => (double) this.GetValue(BorderWidthProperty);
			set => this.SetValue(BorderWidthProperty, value);
		}

		/// <summary>
		/// Gets or sets the ending value.
		/// </summary>
		/// <value>The ending value.</value>
		public double EndValue
		{
			get => (double) this.GetValue(EndValueProperty);
			set => this.SetValue(EndValueProperty, value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the range has a shadowed tooltip.
		/// </summary>
		/// <value><c>true</c> if the range has a shadowed tooltip; otherwise, <c>false</c>.</value>
		public bool HasDropShadow
		{
			get => (bool) this.GetValue(HasDropShadowProperty);
			set => this.SetValue(HasDropShadowProperty, value);
		}

		/// <summary>
		/// Gets whether the scale is logarithmic or linear.
		/// </summary>
		/// <value>Whether the scale is logarithmic or linear.</value>
		protected bool IsLogarithmic => (bool) this.GetValue(TickSetBase.IsLogarithmicProperty);

		/// <summary>
		/// Gets whether the direction of the scale is reversed.
		/// </summary>
		/// <value>Whether the direction of the scale is reversed.</value>
		protected bool IsReversed => (bool) this.GetValue(TickSetBase.IsReversedProperty);

		/// <summary>
		/// Gets the logarithmic base.
		/// </summary>
		/// <value>The logarithmic base.</value>
		protected double LogarithmicBase => (double) this.GetValue(TickSetBase.LogarithmicBaseProperty);

		/// <summary>
		/// Gets the maximum.
		/// </summary>
		/// <value>The maximum.</value>
		protected double Maximum => (double) this.GetValue(TickSetBase.MaximumProperty);

		/// <summary>
		/// Gets the minimum.
		/// </summary>
		/// <value>The minimum.</value>
		protected double Minimum => (double) this.GetValue(TickSetBase.MinimumProperty);

		/// <summary>
		/// Gets or sets the offset from the bars.
		/// </summary>
		/// <value>The offset from the bars.</value>
		public Unit ScaleOffset
		{
			get => (Unit) this.GetValue(ScaleOffsetProperty);
			set => this.SetValue(ScaleOffsetProperty, value);
		}

		/// <summary>
		/// Gets or sets the scale placement.
		/// </summary>
		/// <value>The scale placement.</value>
		public ScalePlacement ScalePlacement
		{
			get => (ScalePlacement) this.GetValue(ScalePlacementProperty);
			set => this.SetValue(ScalePlacementProperty, value);
		}

		/// <summary>
		/// Gets or sets the starting value.
		/// </summary>
		/// <value>The starting value.</value>
		public double StartValue
		{
			get => (double) this.GetValue(StartValueProperty);
			set => this.SetValue(StartValueProperty, value);
		}
	}
}
