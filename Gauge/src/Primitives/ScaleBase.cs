namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;

	/// <summary>
	/// Represents the base class of a scale: a bar that holds tick sets.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class ScaleBase : GaugeElement {

		/// <summary>Identifies the <see cref="Background"/> dependency property.</summary>
		public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(nameof(Background), typeof(Brush), typeof(ScaleBase), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the attached <see cref="BarExtent"/> dependency property.</summary>
		public static readonly DependencyProperty BarExtentProperty = DependencyProperty.RegisterAttached(nameof(BarExtent), typeof(Unit), typeof(ScaleBase), new FrameworkPropertyMetadata(Unit.Pixel(5d), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits), Unit.ValidateIsPositive);

		/// <summary>Identifies the <see cref="BorderBrush"/> dependency property.</summary>
		public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(nameof(BorderBrush), typeof(Brush), typeof(ScaleBase), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderDashStyle"/> dependency property.</summary>
		public static readonly DependencyProperty BorderDashStyleProperty = DependencyProperty.Register(nameof(BorderDashStyle), typeof(DashStyle), typeof(ScaleBase), new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BorderWidth"/> dependency property.</summary>
		public static readonly DependencyProperty BorderWidthProperty = DependencyProperty.Register(nameof(BorderWidth), typeof(double), typeof(ScaleBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="IsBarVisible"/> dependency property.</summary>
		public static readonly DependencyProperty IsBarVisibleProperty = DependencyProperty.Register(nameof(IsBarVisible), typeof(bool), typeof(ScaleBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Gets or sets the brush of the bar.</summary>
		public Brush Background {
			get => (Brush)this.GetValue(BackgroundProperty);
			set => this.SetValue(BackgroundProperty, value);
		}

		/// <summary>Gets or sets the extent of the bar; the elements of the scale read it.</summary>
		public Unit BarExtent {
			get => (Unit)this.GetValue(BarExtentProperty);
			set => this.SetValue(BarExtentProperty, value);
		}

		/// <summary>Gets or sets the brush of the bar's border.</summary>
		public Brush BorderBrush {
			get => (Brush)this.GetValue(BorderBrushProperty);
			set => this.SetValue(BorderBrushProperty, value);
		}

		/// <summary>Gets or sets the dash style of the bar's border.</summary>
		public DashStyle BorderDashStyle {
			get => (DashStyle)this.GetValue(BorderDashStyleProperty);
			set => this.SetValue(BorderDashStyleProperty, value);
		}

		/// <summary>Gets or sets the width of the bar's border.</summary>
		public double BorderWidth {
			get => (double)this.GetValue(BorderWidthProperty);
			set => this.SetValue(BorderWidthProperty, value);
		}

		/// <summary>Gets or sets whether the bar is drawn.</summary>
		public bool IsBarVisible {
			get => (bool)this.GetValue(IsBarVisibleProperty);
			set => this.SetValue(IsBarVisibleProperty, value);
		}

		/// <summary>Gets the bar extent that applies to the element.</summary>
		/// <param name="obj">The element.</param>
		/// <returns>The bar extent.</returns>
		public static Unit GetBarExtent(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (Unit)obj.GetValue(BarExtentProperty);
		}

		/// <summary>Creates the automation peer of the scale.</summary>
		protected override AutomationPeer OnCreateAutomationPeer() => new ScaleBaseAutomationPeer(this);
	}
}
