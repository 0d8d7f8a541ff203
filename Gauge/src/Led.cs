#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.Gauge;

using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using QuaneniaSoftware.Windows.Data;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Media.Animation;

/// <summary>Represents a gauge element featuring an LED.</summary>
public class Led : CircularGaugeBase {
	private Storyboard ledStoryboard = default!;
	
	/// <summary>Identifies the <see cref="BlinkInterval"/> dependency property.</summary>
	public static readonly DependencyProperty BlinkIntervalProperty = DependencyProperty.Register("BlinkInterval", typeof(Duration), typeof(Led), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(500)), FrameworkPropertyMetadataOptions.AffectsRender, OnBlinkIntervalChanged), ValidationHelper.ValidateDurationIsPositiveTimeSpan);
	
	/// <summary>Identifies the <see cref="LedStateChanged"/> routed event.</summary>
	public static readonly RoutedEvent LedStateChangedEvent = EventManager.RegisterRoutedEvent("LedStateChanged", RoutingStrategy.Bubble, typeof(EventHandler<LedStatePropertyChangedRoutedEventArgs>), typeof(Led));
	
	/// <summary>Identifies the <see cref="IsLedEffectEnabled"/> dependency property.</summary>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="IsLed")]
	public static readonly DependencyProperty IsLedEffectEnabledProperty = DependencyProperty.Register("IsLedEffectEnabled", typeof(bool), typeof(Led), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
	
	/// <summary>Identifies the <see cref="LedBackground"/> dependency property.</summary>
	public static readonly DependencyProperty LedBackgroundProperty = DependencyProperty.Register("LedBackground", typeof(Brush), typeof(Led), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));
	
/// <summary>Identifies the <see cref="LedBorderBrush"/> dependency property.</summary>
	public static readonly DependencyProperty LedBorderBrushProperty = DependencyProperty.Register("LedBorderBrush", typeof(Brush), typeof(Led), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));
	
	/// <summary>Identifies the <see cref="LedBorderThickness"/> dependency property.</summary>
	public static readonly DependencyProperty LedBorderThicknessProperty = DependencyProperty.Register("LedBorderThickness", typeof(double), typeof(Led), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender), ValidationHelper.ValidateDoubleIsPositive);
	
	/// <summary>Identifies the <see cref="LedForeground"/> dependency property.</summary>
	public static readonly DependencyProperty LedForegroundProperty = DependencyProperty.Register("LedForeground", typeof(Brush), typeof(Led), new FrameworkPropertyMetadata(Brushes.DarkRed, FrameworkPropertyMetadataOptions.AffectsRender));
	
	/// <summary>Identifies the <see cref="LedGeometry"/> dependency property.</summary>
	public static readonly DependencyProperty LedGeometryProperty = DependencyProperty.Register("LedGeometry", typeof(Geometry), typeof(Led), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
	
	/// <summary>Identifies the <see cref="LedOffOpacity"/> dependency property.</summary>
	public static readonly DependencyProperty LedOffOpacityProperty = DependencyProperty.Register("LedOffOpacity", typeof(double), typeof(Led), new FrameworkPropertyMetadata(0.4, OnLedOffOpacityChanged), ValidateNormalizedDouble);
	/// <summary>Identifies the <see cref="LedOnOpacity"/> dependency property.</summary>
	public static readonly DependencyProperty LedOnOpacityProperty = DependencyProperty.Register("LedOnOpacity", typeof(double), typeof(Led), new FrameworkPropertyMetadata(1.0, OnLedOnOpacityChanged), ValidateNormalizedDouble);
	
	/// <summary>Identifies the <see cref="LedOpacity"/> dependency property.</summary>
	protected static readonly DependencyProperty LedOpacityProperty = DependencyProperty.Register("LedOpacity", typeof(double), typeof(Led), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender), ValidateNormalizedDouble);
	
	/// <summary>Identifies the <see cref="LedRadiusRatio"/> dependency property.</summary>
	public static readonly DependencyProperty LedRadiusRatioProperty = DependencyProperty.Register("LedRadiusRatio", typeof(double), typeof(Led), new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsRender), ValidateNormalizedDouble);
	
	/// <summary>Identifies the <see cref="LedState"/> dependency property.</summary>
	public static readonly DependencyProperty LedStateProperty = DependencyProperty.Register("LedState", typeof(LedState), typeof(Led), new FrameworkPropertyMetadata(LedState.On, OnLedStatePropertyChanged));
	
	/// <summary>Identifies the <see cref="LedType"/> dependency property.</summary>
	public static readonly DependencyProperty LedTypeProperty = DependencyProperty.Register("LedType", typeof(LedType), typeof(Led), new FrameworkPropertyMetadata(LedType.Circle, FrameworkPropertyMetadataOptions.AffectsRender));
	
	/// <summary>
	/// Occurs when the <see cref="LedState"/> property is changed.
	/// </summary>
	[Description("Occurs when the LedState property is changed.")]
	public event EventHandler<LedStatePropertyChangedRoutedEventArgs> LedStateChanged {
		add { this.AddHandler(LedStateChangedEvent, value); }
		remove { this.RemoveHandler(LedStateChangedEvent, value); }
	}

	[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
	static Led() {
		BackgroundTypeProperty.OverrideMetadata(typeof(Led), new FrameworkPropertyMetadata(CircularBackgroundType.None, FrameworkPropertyMetadataOptions.AffectsRender));
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="Led"/> class.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
	public Led() {
		this.UpdateLedOpacity();
	}

	private static void OnBlinkIntervalChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
		if ((obj as Led) is {} self)
			self.UpdateLedOpacity();
	}
	
	/// <summary>
	/// Handles a change to the <see cref="LedOffOpacity"/> dependency property.
	/// </summary>
	private static void OnLedOffOpacityChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
		if ((obj as Led) is {} self)
			self.UpdateLedOpacity();
	}
	
	/// <summary>
	/// Handles a change to the <see cref="LedOnOpacity"/> dependency property.
	/// </summary>
	private static void OnLedOnOpacityChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
		if ((obj as Led) is {} self)
			self.UpdateLedOpacity();
	}
	
	/// <summary>
	/// Handles a change to the <see cref="LedState"/> dependency property.
	/// </summary>
	private static void OnLedStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
		if ((obj as Led) is {} self) {
			self.UpdateLedOpacity();
			self.OnLedStateChanged((LedState)e.OldValue, (LedState)e.NewValue);
			
			if (UIElementAutomationPeer.FromElement(self) is LedAutomationPeer peer)
				peer.RaiseLedStatePropertyChangedEvent((LedState)e.OldValue, (LedState)e.NewValue);
		}
	}

	/// <summary>
	/// Gets or sets the interval to use when blinking.
	/// </summary>
	/// <value>The interval to use when blinking.</value>
	/// <remarks>
	/// <para>The <see cref="LedState"/> affects the blink state which takes precedence over this value.</para>
	/// </remarks>
	public Duration BlinkInterval {
		get => (Duration)this.GetValue(BlinkIntervalProperty);
		set => this.SetValue(BlinkIntervalProperty, value);
	}
	
	/// <summary>
	/// Gets or sets whether the LED effect is enabled.
	/// </summary>
	/// <value>
	/// <c>true</c> if the effect is enabled; otherwise, <c>false</c>.
	/// The default value is <c>true</c>.
	/// </value>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="IsLed")]
	public bool IsLedEffectEnabled {
		get => (bool)this.GetValue(IsLedEffectEnabledProperty);
		set => this.SetValue(IsLedEffectEnabledProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the brush used to paint the LED background.
	/// </summary>
	/// <value>The <see cref="Brush"/> used to paint the gradient background.</value>
	public Brush LedBackground {
		get => (Brush)this.GetValue(LedBackgroundProperty);
		set => this.SetValue(LedBackgroundProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the brush used to paint the LED border.
	/// </summary>
	/// <value>The <see cref="Brush"/> used to paint the gradient border.</value>
	public Brush LedBorderBrush {
		get => (Brush)this.GetValue(LedBorderBrushProperty);
		set => this.SetValue(LedBorderBrushProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the thickness of the LED border.
	/// </summary>
	/// <value>The thickness of the LED border.</value>
	public double LedBorderThickness {
		get => (double)this.GetValue(LedBorderThicknessProperty);
		set => this.SetValue(LedBorderThicknessProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the brush used to paint the glowing center gradient.
	/// </summary>
	/// <value>The <see cref="Brush"/> used to paint the glowing center gradient.</value>
	public Brush LedForeground {
		get => (Brush)this.GetValue(LedForegroundProperty);
		set => this.SetValue(LedForegroundProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the geometry to use for a <see cref="LedType">CustomGeometry</see> type.
	/// </summary>
	/// <value>The geometry to use for a <see cref="LedType">CustomGeometry</see> type.</value>
	public Geometry LedGeometry {
		get => (Geometry)this.GetValue(LedGeometryProperty);
		set => this.SetValue(LedGeometryProperty, value);
	}

	/// <summary>
	/// Gets or sets the opacity value to use when the gauge is off.
	/// </summary>
	/// <value>
	/// The opacity value to use when the gauge is off.
	/// The default is 0.4.
	/// </value>
	public double LedOffOpacity {
		get => (double)this.GetValue(LedOffOpacityProperty);
		set => this.SetValue(LedOffOpacityProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the opacity value to use when the gauge is on.
	/// </summary>
	/// <value>
	/// The opacity value to use when the gauge is on.
	/// The default is 1.0.
	/// </value>
	public double LedOnOpacity {
		get => (double)this.GetValue(LedOnOpacityProperty);
		set => this.SetValue(LedOnOpacityProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the opacity value to apply to the gauge.
	/// </summary>
	/// <value>
	/// The opacity value to apply to the gauge.
	/// The default is 1.0.
	/// </value>
	/// <remarks>This value is animated based on the <see cref="LedState"/> value.</remarks>
	protected double LedOpacity {
		get => (double)this.GetValue(LedOpacityProperty);
		set => this.SetValue(LedOpacityProperty, value);
	}

	/// <summary>
	/// Gets or sets the radius ratio of the LED to the available space.
	/// </summary>
	/// <value>
	/// The radius ratio of the LED to the available space.
	/// The default is 0.5.
	/// </value>
	public double LedRadiusRatio {
		get => (double)this.GetValue(LedRadiusRatioProperty);
		set => this.SetValue(LedRadiusRatioProperty, value);
	}
	
	/// <summary>
	/// Gets or sets the state of the LED.
	/// </summary>
	/// <value>The state of the LED.</value>
	public LedState LedState {
		get => (LedState)this.GetValue(LedStateProperty);
		set => this.SetValue(LedStateProperty, value);
	}
	
	/// <summary>
	/// Gets or sets a value that indicates the type of LED.
	/// </summary>
	/// <value>A <see cref="LedType"/> that indicates the type of LED.</value>
	public LedType LedType {
		get => (LedType)this.GetValue(LedTypeProperty);
		set => this.SetValue(LedTypeProperty, value);
	}
	
	/// <summary>
	/// Returns class-specific <see cref="System.Windows.Automation.Peers.AutomationPeer">AutomationPeer</see> subclass to associate with this <see cref="System.Windows.UIElement">UIElement</see>..
	/// </summary>
	/// <returns>
	/// The class-specific subclass of <see cref="System.Windows.Automation.Peers.AutomationPeer">AutomationPeer</see>.
	/// </returns>
	protected override AutomationPeer OnCreateAutomationPeer() {
		return new LedAutomationPeer(this);
	}
	
	/// <summary>
	/// Called when <see cref="LedState"/> has changed.
	/// </summary>
	protected virtual void OnLedStateChanged(LedState oldValue, LedState newValue) {
		// Raise routed event
		var routedEventArgs = new LedStatePropertyChangedRoutedEventArgs(LedStateChangedEvent, oldValue, newValue);
		routedEventArgs.Source = this;
		this.RaiseEvent(routedEventArgs);
	}
	
	/// <summary>
	/// Renders the gauge contents.
	/// </summary>
	protected override void OnRender(DrawingContext drawingContext) {
		base.OnRender(drawingContext);
		
		this.RenderLed(drawingContext);
	}
	
	/// <summary>
	/// Renders the LED.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	protected virtual void RenderLed(DrawingContext drawingContext) {
		if (drawingContext is null)
			throw new ArgumentNullException("drawingContext");
		
		// Initialize the drawing values
		var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
		var radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
		var renderRadius = radius * this.LedRadiusRatio;
		var useGlow = false;
		var glowColor = Colors.Transparent;
		var solidColorForeground = this.LedForeground as SolidColorBrush;
		
		// Create the glowing center brush
		var centerBrush = this.LedForeground;
		
		if (solidColorForeground != null) {
			useGlow = this.IsLedEffectEnabled;
			glowColor = solidColorForeground.Color;
		}
		
		// Create the background brush
		var bgBrush = this.LedBackground;
		{
			var solidColor = this.LedBackground as SolidColorBrush;
			
			if ((solidColor != null) && this.IsLedEffectEnabled) {
				var solidColorGradient = new RadialGradientBrush();
				solidColorGradient.Center = solidColorGradient.GradientOrigin = new Point(0.5, 0.5);
				solidColorGradient.RadiusX = solidColorGradient.RadiusY = 0.6;
				solidColorGradient.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(solidColor.Color, 2), 0));
				solidColorGradient.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(solidColor.Color, 1), 0.65));
				solidColorGradient.GradientStops.Add(new GradientStop(Colors.Black, 1));
				
				if (solidColorGradient.CanFreeze)
					solidColorGradient.Freeze();
				
				bgBrush = solidColorGradient;
			}
		}
		
		// Create the pen
		Pen? borderPen = null;
		
		if ((0 != LedBorderThickness) && (LedBorderBrush != null))
			borderPen = new Pen(LedBorderBrush, LedBorderThickness);
		
		// Create the geometry
		Geometry? geometry = null;
		var rect = new Rect(center.X - renderRadius, center.Y - renderRadius, 2 * renderRadius, 2 * renderRadius);
		
		switch (this.LedType) {
			case LedType.ArrowDown:
				geometry = GeometryFactory.CreateArrowHeadGeometry(new ArrowHeadGeometryParameters(center, renderRadius, ArrowDirection.Down));
				break;
			case LedType.ArrowLeft:
				geometry = GeometryFactory.CreateArrowHeadGeometry(new ArrowHeadGeometryParameters(center, renderRadius, ArrowDirection.Left));
				break;
			case LedType.ArrowRight:
				geometry = GeometryFactory.CreateArrowHeadGeometry(new ArrowHeadGeometryParameters(center, renderRadius, ArrowDirection.Right));
				break;
			case LedType.ArrowUp:
				geometry = GeometryFactory.CreateArrowHeadGeometry(new ArrowHeadGeometryParameters(center, renderRadius, ArrowDirection.Up));
				break;
			case LedType.Circle:
				geometry = new EllipseGeometry(center, renderRadius, renderRadius);
				break;
			case LedType.ClippedRectangle:
				geometry = GeometryFactory.CreateRectangleGeometry(new RectangleGeometryParameters(center, renderRadius, renderRadius * 0.3, renderRadius * 0.3, true));
				break;
			case LedType.CustomGeometry:
				geometry = this.LedGeometry;
				
				if (geometry != null) {
					if (geometry.Bounds is {} geometryBounds) {
						var offsetX = rect.Left + ((rect.Width - geometryBounds.Width) / 2) - geometryBounds.Left;
						var offsetY = rect.Top + ((rect.Height - geometryBounds.Height) / 2) - geometryBounds.Top;
						var scaleX = renderRadius * 2 / geometryBounds.Width;
						var scaleY = renderRadius * 2 / geometryBounds.Height;
						
						var scaleTransform = new ScaleTransform(scaleX, scaleY, geometryBounds.Left + geometryBounds.Width / 2, geometryBounds.Top + geometryBounds.Height / 2);
						var translateTransform = new TranslateTransform(offsetX, offsetY); 
						var transformGroup = new TransformGroup();
						transformGroup.Children.Add(scaleTransform);
						transformGroup.Children.Add(translateTransform);
						
						var cloneableGeometry = new GeometryGroup();
						cloneableGeometry.Children.Add(geometry);
						
						geometry = cloneableGeometry;
						geometry.Transform = transformGroup;
					}
				}
				break;
			case LedType.Diamond:
				geometry = GeometryFactory.CreateDiamondGeometry(new DiamondGeometryParameters(rect));
				break;
			case LedType.Fan:
				geometry = GeometryFactory.CreateFanGeometry(new FanGeometryParameters(center, renderRadius));
				break;
			case LedType.Rectangle:
				geometry = GeometryFactory.CreateRectangleGeometry(new RectangleGeometryParameters(center, renderRadius, 0, 0, false));
				break;
			case LedType.RoundedRectangle:
				geometry = GeometryFactory.CreateRectangleGeometry(new RectangleGeometryParameters(center, renderRadius, renderRadius * 0.3, renderRadius * 0.3, false));
				break;
			case LedType.Semicircular:
				geometry = GeometryFactory.CreateSemicircularGeometry(new SemicircularGeometryParameters(center, renderRadius));
				break;
			case LedType.SwordBluntDown:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Down));
				break;
			case LedType.SwordBluntLeft:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Left));
				break;
			case LedType.SwordBluntRight:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Right));
				break;
			case LedType.SwordBluntUp:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Up));
				break;
			case LedType.SwordSharpDown:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Down));
				break;
			case LedType.SwordSharpLeft:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Left));
				break;
			case LedType.SwordSharpRight:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Right));
				break;
			case LedType.SwordSharpUp:
				geometry = GeometryFactory.CreateSwordHeadGeometry(new SwordHeadGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Up));
				break;
			case LedType.TeardropDown:
				geometry = GeometryFactory.CreateTeardropGeometry(new TeardropGeometryParameters(center, renderRadius, ArrowDirection.Down));
				break;
			case LedType.TeardropLeft:
				geometry = GeometryFactory.CreateTeardropGeometry(new TeardropGeometryParameters(center, renderRadius, ArrowDirection.Left));
				break;
			case LedType.TeardropRight:
				geometry = GeometryFactory.CreateTeardropGeometry(new TeardropGeometryParameters(center, renderRadius, ArrowDirection.Right));
				break;
			case LedType.TeardropUp:
				geometry = GeometryFactory.CreateTeardropGeometry(new TeardropGeometryParameters(center, renderRadius, ArrowDirection.Up));
				break;
			case LedType.TriangleBluntDown:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Down));
				break;
			case LedType.TriangleBluntLeft:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Left));
				break;
			case LedType.TriangleBluntRight:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Right));
				break;
			case LedType.TriangleBluntUp:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Blunt, ArrowDirection.Up));
				break;
			case LedType.TriangleSharpDown:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Down));
				break;
			case LedType.TriangleSharpLeft:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Left));
				break;
			case LedType.TriangleSharpRight:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Right));
				break;
			case LedType.TriangleSharpUp:
				geometry = GeometryFactory.CreateTriangleGeometry(new TriangleGeometryParameters(center, renderRadius, TipType.Sharp, ArrowDirection.Up));
				break;
		}
		
		// Render the background geometry
		drawingContext.DrawGeometry(bgBrush, borderPen, geometry);
		
		// Create the glow brush
		if (useGlow) {
			var brush = new RadialGradientBrush();
			brush.Center = brush.GradientOrigin = new Point(0.5, 0.5);
			brush.RadiusX = brush.RadiusY = 0.6;
			brush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(glowColor, 2), 0));
			brush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(glowColor, 1), 0.65));
			brush.GradientStops.Add(new GradientStop(Colors.Black, 1));
			
			if (brush.CanFreeze)
				brush.Freeze();
			
			centerBrush = brush;
		}
		
		// Render the geometry
		drawingContext.PushOpacity(this.LedOpacity);
		
		try {
			drawingContext.DrawGeometry(centerBrush, borderPen, geometry);
		} finally {
			drawingContext.Pop();
		}
	}
	
	/// <summary>
	/// Updates the opacity based on the settings.
	/// </summary>
	protected virtual void UpdateLedOpacity() {
		// Stop any existing animation
		if (ledStoryboard != null)
			ledStoryboard.Children.Clear();
		else ledStoryboard = new Storyboard();
		
		// Handle loaded case
		if (IsInitialized) {
			double interval = 0;
			var blinkInterval = this.BlinkInterval;
			
			if (blinkInterval.HasTimeSpan)
				interval = blinkInterval.TimeSpan.TotalMilliseconds;
			
			var durationMilliseconds = Math.Max(interval * 0.2, 50);
			var duration = new Duration(TimeSpan.FromMilliseconds(durationMilliseconds));
			
			if (LedState.Blink == this.LedState) {
				var onOpacity = new DoubleAnimation { To = this.LedOnOpacity, Duration = duration };
				
				Storyboard.SetTargetProperty(onOpacity, new PropertyPath(LedOpacityProperty));
				ledStoryboard.Children.Add(onOpacity);
				
				var offOpacity = new DoubleAnimation {
					BeginTime = TimeSpan.FromMilliseconds(interval), To = this.LedOffOpacity, Duration = duration
				};
				
				Storyboard.SetTargetProperty(offOpacity, new PropertyPath(LedOpacityProperty));
				ledStoryboard.Children.Add(offOpacity);
				
				ledStoryboard.Duration = new Duration(TimeSpan.FromMilliseconds(interval * 2));
				ledStoryboard.RepeatBehavior = RepeatBehavior.Forever;
			}
			else if (LedState.Off == this.LedState) {
				var offOpacity = new DoubleAnimation {
					To = this.LedOffOpacity, Duration = duration
				};
				
				Storyboard.SetTargetProperty(offOpacity, new PropertyPath(LedOpacityProperty));
				ledStoryboard.Children.Add(offOpacity);
				ledStoryboard.ClearValue(Timeline.DurationProperty);
				ledStoryboard.ClearValue(Timeline.RepeatBehaviorProperty);
			}
			else if (LedState.On == this.LedState) {
				var onOpacity = new DoubleAnimation {
					To = this.LedOnOpacity, Duration = duration
				};
				
				Storyboard.SetTargetProperty(onOpacity, new PropertyPath(LedOpacityProperty));
				ledStoryboard.Children.Add(onOpacity);
				ledStoryboard.ClearValue(Timeline.DurationProperty);
				ledStoryboard.ClearValue(Timeline.RepeatBehaviorProperty);
			}
			
			// Begin animation
			ledStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, true);
		}
		else {
			// Update the opacity directly
			this.BeginAnimation(LedOpacityProperty, null);
			this.LedOpacity = (LedState.On == this.LedState) ? this.LedOnOpacity : this.LedOffOpacity;
		}
	}
	
	private static bool ValidateNormalizedDouble(object value)
		=> ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0.0, 1.0);
}
