namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
	using QuaneniaSoftware.Windows.Data;

	/// <summary>
	/// Represents the base class of pointers, which show a value on a scale.
	/// </summary>
	/// <remarks>The value range is read from the inherited properties of the enclosing <see cref="TickSetBase"/>.
	/// Dragging a pointer with the left mouse button sets its value from the mouse position.</remarks>
	[DesignTimeVisible(false)]
	public abstract class PointerBase : GaugeElement {

		private static readonly DependencyPropertyKey displayValuePropertyKey = DependencyProperty.RegisterReadOnly(nameof(DisplayValue), typeof(double), typeof(PointerBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));
		private static readonly DependencyPropertyKey isDraggingPropertyKey = DependencyProperty.RegisterReadOnly(nameof(IsDragging), typeof(bool), typeof(PointerBase), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="Background"/> dependency property.</summary>
		public static readonly DependencyProperty BackgroundProperty = ScaleBase.BackgroundProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(Brushes.DarkRed, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderBrush"/> dependency property.</summary>
		public static readonly DependencyProperty BorderBrushProperty = ScaleBase.BorderBrushProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderDashStyle"/> dependency property.</summary>
		public static readonly DependencyProperty BorderDashStyleProperty = ScaleBase.BorderDashStyleProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderWidth"/> dependency property.</summary>
		public static readonly DependencyProperty BorderWidthProperty = ScaleBase.BorderWidthProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="DampeningMaximumDuration"/> dependency property.</summary>
		public static readonly DependencyProperty DampeningMaximumDurationProperty = DependencyProperty.Register(nameof(DampeningMaximumDuration), typeof(Duration), typeof(PointerBase), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(1000))), ValidationHelper.ValidateDurationIsPositiveTimeSpan);

		/// <summary>Identifies the <see cref="DampeningMinimumDuration"/> dependency property.</summary>
		public static readonly DependencyProperty DampeningMinimumDurationProperty = DependencyProperty.Register(nameof(DampeningMinimumDuration), typeof(Duration), typeof(PointerBase), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(250))), ValidationHelper.ValidateDurationIsPositiveTimeSpan);

		/// <summary>Identifies the <see cref="DisplayValue"/> dependency property.</summary>
		public static readonly DependencyProperty DisplayValueProperty = displayValuePropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="HasDropShadow"/> dependency property.</summary>
		public static readonly DependencyProperty HasDropShadowProperty = ToolTipService.HasDropShadowProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="IsDragging"/> dependency property.</summary>
		public static readonly DependencyProperty IsDraggingProperty = isDraggingPropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="IsDraggingAnimated"/> dependency property.</summary>
		public static readonly DependencyProperty IsDraggingAnimatedProperty = DependencyProperty.Register(nameof(IsDraggingAnimated), typeof(bool), typeof(PointerBase), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="PointerAscent"/> dependency property.</summary>
		public static readonly DependencyProperty PointerAscentProperty = DependencyProperty.Register(nameof(PointerAscent), typeof(Unit), typeof(PointerBase), new FrameworkPropertyMetadata(Unit.Pixel(5d), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

		/// <summary>Identifies the <see cref="PointerExtent"/> dependency property.</summary>
		public static readonly DependencyProperty PointerExtentProperty = DependencyProperty.Register(nameof(PointerExtent), typeof(Unit), typeof(PointerBase), new FrameworkPropertyMetadata(Unit.Pixel(10d), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);

		/// <summary>Identifies the <see cref="ScaleOffset"/> dependency property.</summary>
		public static readonly DependencyProperty ScaleOffsetProperty = TickBase.ScaleOffsetProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(Unit.Pixel(0d), FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="ScalePlacement"/> dependency property.</summary>
		public static readonly DependencyProperty ScalePlacementProperty = TickBase.ScalePlacementProperty.AddOwner(typeof(PointerBase), new FrameworkPropertyMetadata(ScalePlacement.Overlay, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="Value"/> dependency property.</summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(double), typeof(PointerBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Tells the automation peer of changes of the value and of the range.</summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);

			if (!(UIElementAutomationPeer.FromElement(this) is PointerBaseAutomationPeer peer))
				return;
			if (e.Property == ValueProperty)
				peer.RaiseValuePropertyChangedEvent((double)e.OldValue, (double)e.NewValue);
			else if (e.Property == TickSetBase.MaximumProperty)
				peer.RaiseMaximumPropertyChangedEvent((double)e.OldValue, (double)e.NewValue);
			else if (e.Property == TickSetBase.MinimumProperty)
				peer.RaiseMinimumPropertyChangedEvent((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary>Called when the value for a point of the element should be calculated (while dragging).</summary>
		/// <param name="point">The point, relative to this element.</param>
		/// <returns>The value at the point.</returns>
		protected abstract double CalculateValue(Point point);

		/// <summary>Creates the automation peer of the pointer.</summary>
		protected override AutomationPeer OnCreateAutomationPeer() => new PointerBaseAutomationPeer(this);

		/// <summary>Starts dragging the pointer.</summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			if (e.Handled || !this.CaptureMouse())
				return;
			this.SetValue(isDraggingPropertyKey, true);
			this.Value = this.CalculateValue(e.GetPosition(this));
			e.Handled = true;
		}

		/// <summary>Sets the value from the mouse while dragging.</summary>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (this.IsDragging)
				this.Value = this.CalculateValue(e.GetPosition(this));
		}

		/// <summary>Ends dragging the pointer.</summary>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if (this.IsDragging)
				this.ReleaseMouseCapture();
		}

		/// <summary>Ends dragging when the mouse capture is lost.</summary>
		protected override void OnLostMouseCapture(MouseEventArgs e) {
			base.OnLostMouseCapture(e);
			this.SetValue(isDraggingPropertyKey, false);
		}

		/// <summary>Gets or sets the brush of the pointer.</summary>
		public Brush Background {
			get => (Brush)this.GetValue(BackgroundProperty);
			set => this.SetValue(BackgroundProperty, value);
		}

		/// <summary>Gets or sets the brush of the pointer's border.</summary>
		public Brush BorderBrush {
			get => (Brush)this.GetValue(BorderBrushProperty);
			set => this.SetValue(BorderBrushProperty, value);
		}

		/// <summary>Gets or sets the dash style of the pointer's border.</summary>
		public DashStyle BorderDashStyle {
			get => (DashStyle)this.GetValue(BorderDashStyleProperty);
			set => this.SetValue(BorderDashStyleProperty, value);
		}

		/// <summary>Gets or sets the width of the pointer's border.</summary>
		public double BorderWidth {
			get => (double)this.GetValue(BorderWidthProperty);
			set => this.SetValue(BorderWidthProperty, value);
		}

		/// <summary>Gets or sets the time a move across the whole scale takes.</summary>
		public Duration DampeningMaximumDuration {
			get => (Duration)this.GetValue(DampeningMaximumDurationProperty);
			set => this.SetValue(DampeningMaximumDurationProperty, value);
		}

		/// <summary>Gets or sets the time the shortest move takes.</summary>
		public Duration DampeningMinimumDuration {
			get => (Duration)this.GetValue(DampeningMinimumDurationProperty);
			set => this.SetValue(DampeningMinimumDurationProperty, value);
		}

		/// <summary>Gets the value at the pointer's current (animated) position.</summary>
		public double DisplayValue {
			get => (double)this.GetValue(DisplayValueProperty);
			protected set => this.SetValue(displayValuePropertyKey, value);
		}

		/// <summary>Gets or sets whether the pointer casts a shadow.</summary>
		public bool HasDropShadow {
			get => (bool)this.GetValue(HasDropShadowProperty);
			set => this.SetValue(HasDropShadowProperty, value);
		}

		/// <summary>Gets whether the pointer is being dragged with the mouse.</summary>
		public bool IsDragging => (bool)this.GetValue(IsDraggingProperty);

		/// <summary>Gets or sets whether moves made while dragging are animated.</summary>
		public bool IsDraggingAnimated {
			get => (bool)this.GetValue(IsDraggingAnimatedProperty);
			set => this.SetValue(IsDraggingAnimatedProperty, value);
		}

		/// <summary>Gets whether the tick set spaces values logarithmically.</summary>
		public bool IsLogarithmic => (bool)this.GetValue(TickSetBase.IsLogarithmicProperty);

		/// <summary>Gets whether the tick set is reversed.</summary>
		public bool IsReversed => (bool)this.GetValue(TickSetBase.IsReversedProperty);

		/// <summary>Gets the logarithmic base of the tick set.</summary>
		public double LogarithmicBase => (double)this.GetValue(TickSetBase.LogarithmicBaseProperty);

		/// <summary>Gets the maximum of the tick set.</summary>
		public double Maximum => (double)this.GetValue(TickSetBase.MaximumProperty);

		/// <summary>Gets the minimum of the tick set.</summary>
		public double Minimum => (double)this.GetValue(TickSetBase.MinimumProperty);

		/// <summary>Gets or sets the size of the pointer across the scale direction.</summary>
		public Unit PointerAscent {
			get => (Unit)this.GetValue(PointerAscentProperty);
			set => this.SetValue(PointerAscentProperty, value);
		}

		/// <summary>Gets or sets the size of the pointer along its direction.</summary>
		public Unit PointerExtent {
			get => (Unit)this.GetValue(PointerExtentProperty);
			set => this.SetValue(PointerExtentProperty, value);
		}

		/// <summary>Gets or sets the distance between the pointer and the scale bar.</summary>
		public Unit ScaleOffset {
			get => (Unit)this.GetValue(ScaleOffsetProperty);
			set => this.SetValue(ScaleOffsetProperty, value);
		}

		/// <summary>Gets or sets where the pointer is placed relative to the scale bar.</summary>
		public ScalePlacement ScalePlacement {
			get => (ScalePlacement)this.GetValue(ScalePlacementProperty);
			set => this.SetValue(ScalePlacementProperty, value);
		}

		/// <summary>Gets the value the pointer moves to: <see cref="Value"/> held within the minimum and maximum.</summary>
		protected double ThrottledValue => MathHelper.Range(this.Value, Math.Min(this.Minimum, this.Maximum), Math.Max(this.Minimum, this.Maximum));

		/// <summary>Gets or sets the value the pointer shows.</summary>
		public double Value {
			get => (double)this.GetValue(ValueProperty);
			set => this.SetValue(ValueProperty, value);
		}
	}
}
