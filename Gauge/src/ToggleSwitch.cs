using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a toggle switch.</summary>
	public class ToggleSwitch : CircularGaugeBase
	{

		/// <summary>Identifies the Checked routed event.</summary>
		/// <remarks>
		/// <para>The Checked event is raised when the ToggleSwitch value is set to true.</para>
		/// </remarks>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		public static readonly RoutedEvent CheckedEvent = ToggleButton.CheckedEvent.AddOwner(typeof(ToggleSwitch));
		/// <summary>Identifies the IndeterminateEvent routed event.</summary>
		/// <remarks>
		/// <para>The Indeterminate event is raised when the ToggleSwitch value is set to null.</para>
		/// </remarks>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		public static readonly RoutedEvent IndeterminateEvent = ToggleButton.IndeterminateEvent.AddOwner(typeof(ToggleSwitch));
		/// <summary>Identifies the Unchecked routed event.</summary>
		/// <remarks>
		/// <para>The Unchecked event is raised when the ToggleSwitch value is set to false.</para>
		/// </remarks>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		public static readonly RoutedEvent UncheckedEvent = ToggleButton.UncheckedEvent.AddOwner(typeof(ToggleSwitch));

		/// <summary>Identifies the <see cref="BallBrush"/> dependency property.</summary>
		public static readonly DependencyProperty BallBrushProperty = DependencyProperty.Register("BallBrush", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BaseAccentBrush"/> dependency property.</summary>
		public static readonly DependencyProperty BaseAccentBrushProperty = DependencyProperty.Register("BaseAccentBrush", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="BaseBackground"/> dependency property.</summary>
		public static readonly DependencyProperty BaseBackgroundProperty = DependencyProperty.Register("BaseBackground", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="FocusBrush"/> dependency property.</summary>
		public static readonly DependencyProperty FocusBrushProperty = DependencyProperty.Register("FocusBrush", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.DarkGoldenrod, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="FocusExtent"/> dependency property.</summary>
		public static readonly DependencyProperty FocusExtentProperty = DependencyProperty.Register("FocusExtent", typeof(Unit), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Unit.Percentage(3), FrameworkPropertyMetadataOptions.AffectsRender), Unit.ValidateIsPositive);
		/// <summary>Identifies the <see cref="IsChecked"/> dependency property.</summary>
		public static readonly DependencyProperty IsCheckedProperty = ToggleButton.IsCheckedProperty.AddOwner(typeof(ToggleSwitch), new FrameworkPropertyMetadata(false, OnIsCheckedPropertyChanged));

		/// <summary>Identifies the <see cref="IsSwitchEffectEnabled"/> dependency property.</summary>
		public static readonly DependencyProperty IsSwitchEffectEnabledProperty = DependencyProperty.Register("IsSwitchEffectEnabled", typeof(bool), typeof(ToggleSwitch), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="IsThreeState"/> dependency property.</summary>
		public static readonly DependencyProperty IsThreeStateProperty = ToggleButton.IsThreeStateProperty.AddOwner(typeof(ToggleSwitch), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the RenderedFocused dependency property.</summary>
		protected static readonly DependencyProperty RenderedFocusedProperty = DependencyProperty.Register("RenderedFocused", typeof(bool), typeof(ToggleSwitch), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="ShaftBrush"/> dependency property.</summary>
		public static readonly DependencyProperty ShaftBrushProperty = DependencyProperty.Register("ShaftBrush", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="SwitchInterval"/> dependency property.</summary>
		public static readonly DependencyProperty SwitchIntervalProperty = DependencyProperty.Register("SwitchInterval", typeof(Duration), typeof(ToggleSwitch), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(250)), FrameworkPropertyMetadataOptions.AffectsRender), Data.ValidationHelper.ValidateDurationIsPositiveTimeSpan);
		/// <summary>Identifies the SwitchOffset dependency property.</summary>
		protected static readonly DependencyProperty SwitchOffsetProperty = DependencyProperty.Register("SwitchOffset", typeof(double), typeof(ToggleSwitch), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender), (value) =>
		{
			return QuaneniaSoftware.Windows.Data.ValidationHelper.ValidateDoubleIsBetweenInclusive(value, -1.0, 1.0);
		});
		/// <summary>Identifies the <see cref="SwitchRadiusRatio"/> dependency property.</summary>
		public static readonly DependencyProperty SwitchRadiusRatioProperty = DependencyProperty.Register("SwitchRadiusRatio", typeof(double), typeof(ToggleSwitch), new FrameworkPropertyMetadata(0.75, FrameworkPropertyMetadataOptions.AffectsRender), (value) =>
		{
			return QuaneniaSoftware.Windows.Data.ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0.0, 1.0);
		});

		/// <summary>Identifies the <see cref="SwitchType"/> dependency property.</summary>
		public static readonly DependencyProperty SwitchTypeProperty = DependencyProperty.Register("SwitchType", typeof(ToggleSwitchType), typeof(ToggleSwitch), new FrameworkPropertyMetadata(ToggleSwitchType.Circular, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>Identifies the <see cref="TipBrush"/> dependency property.</summary>
		public static readonly DependencyProperty TipBrushProperty = DependencyProperty.Register("TipBrush", typeof(Brush), typeof(ToggleSwitch), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));

		// Members
		private Storyboard switchStoryboard;


		/// <summary>Occurs when the IsChecked property is changed to true.</summary>
		[System.ComponentModel.Description("Occurs when the IsChecked property is changed to true.")]
		public event RoutedEventHandler Checked
		{
			add => AddHandler(CheckedEvent, value);
			remove => RemoveHandler(CheckedEvent, value);
		}

		/// <summary>Occurs when the IsChecked property is changed to null.</summary>
		[System.ComponentModel.Description("Occurs when the IsChecked property is changed to null.")]
		public event RoutedEventHandler Indeterminate
		{
			add => AddHandler(IndeterminateEvent, value);
			remove => RemoveHandler(IndeterminateEvent, value);
		}

		/// <summary>Returns or sets the brush used to render the ball portion of the toggle switch.</summary>
		/// <value>
		/// The brush used to render the ball portion of the toggle
		/// switch. The default is <see cref="Brushes.DarkGray"/>.
		/// </value>
		/// <remarks>
		/// <para>
		/// The <see cref="ToggleSwitch"/> is rendered with two shades. The 
		/// <see cref="ShaftBrush"/> is used to render the shaft portion of the switch, 
		/// while the <see cref="BallBrush"/> is used to render the ball portion of the 
		/// switch. It is suggested that the colors used to render the two portions of the 
		/// switch are two different shades of the same color.
		/// </para>
		/// </remarks>
		public Brush BallBrush
		{
			get => (Brush)GetValue(BallBrushProperty);
			set => SetValue(BallBrushProperty, value);
		}

		/// <summary>Returns or sets the brush used to render the accent of the base portion of the switch.</summary>
		/// <value>
		/// The brush used to render the accent of the base portion of the switch. The default 
		/// is <see cref="Brushes.Black"/>.
		/// </value>
		public Brush BaseAccentBrush
		{
			get => (Brush)GetValue(BaseAccentBrushProperty);
			set => SetValue(BaseAccentBrushProperty, value);
		}

		/// <summary>Returns or sets the brush used to render the base portion of the 
		/// gauge.</summary>
		/// <value>
		/// The brush used to render the background portion of the gauge. The default 
		/// is <see cref="Brushes.DarkGray"/>.
		/// </value>
		public Brush BaseBackground
		{
			get => (Brush)GetValue(BaseBackgroundProperty);
			set => SetValue(BaseBackgroundProperty, value);
		}

		/// <summary>Returns or sets the brush used to render the focus border.</summary>
		/// <value>
		/// The brush used to render the focus border. The default 
		/// is <see cref="Brushes.DarkGoldenrod"/>.
		/// </value>
		/// <remarks>
		/// <para>When the <see cref="ToggleSwitch"/> gains focus, a focus border is rendered around the outer edge 
		/// of the switch.</para>
		/// </remarks>
		public Brush FocusBrush
		{
			get => (Brush)GetValue(FocusBrushProperty);
			set => SetValue(FocusBrushProperty, value);
		}

		/// <summary>Returns or sets the width of the focus border.</summary>
		/// <value>
		/// The width of the focus border. The default is 3% of the switch radius.
		/// </value>
		/// <remarks>
		/// <para>When the <see cref="ToggleSwitch"/> gains focus, a focus border is rendered around the outer edge 
		/// of the switch.</para>
		/// </remarks>
		public Unit FocusExtent
		{
			get => (Unit)GetValue(FocusExtentProperty);
			set => SetValue(FocusExtentProperty, value);
		}

		/// <summary>Returns or sets the value of the switch.</summary>
		/// <value>
		/// <c>true</c> if the switch is on state; otherwise <c>false</c>. This is a dependency
		/// property.
		/// </value>
		public bool? IsChecked
		{
			get => (bool?)GetValue(IsCheckedProperty);
			set => SetValue(IsCheckedProperty, value);
		}

		/// <summary>Returns or sets whether the switch is rendered with gradient shading effects.</summary>
		/// <value>
		/// Set to <c>true</c> to render the switch with gradient shading effects; otherwise,
		/// <c>false</c> to make the switch rendering appear flat. The default
		/// is <c>true</c>.
		/// </value>
		public bool IsSwitchEffectEnabled
		{
			get => (bool)GetValue(IsSwitchEffectEnabledProperty);
			set => SetValue(IsSwitchEffectEnabledProperty, value);
		}

		/// <summary>Returns or sets whether the switch can toggle 3 states.</summary>
		/// <value>
		/// <c>true</c> if the control will toggle between 3 states; <c>false</c> to toggle
		/// between only 2 states. The default is <c>false</c>.
		/// </value>
		public bool IsThreeState
		{
			get => (bool)GetValue(IsThreeStateProperty);
			set => SetValue(IsThreeStateProperty, value);
		}

		/// <summary>Occurs when the IsChecked property is changed to false.</summary>
		[System.ComponentModel.Description("Occurs when the IsChecked property is changed to false.")]
		public event RoutedEventHandler Unchecked
		{
			add => AddHandler(UncheckedEvent, value);
			remove => RemoveHandler(UncheckedEvent, value);
		}

		///<summary>Raises the Checked event.</summary>
		protected virtual void OnChecked(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}

		///<summary>Creates <see cref="AutomationPeer"/> for <see cref="ToggleSwitch"/> control.</summary>
		/// <returns><see cref="AutomationPeer"/> object for <see cref="ToggleSwitch"/> control.</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new ToggleSwitchAutomationPeer(this);
		}

		///<summary>Raises the Indeterminate event.</summary>
		protected virtual void OnIndeterminate(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}


		///<summary>Called before the MouseDown event occurs.</summary>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			if (e is null)
				throw new ArgumentNullException(nameof(e));

			if (e.LeftButton == MouseButtonState.Pressed)
			{
				e.Handled = true;
				Focus();
				OnToggle();
			}

			base.OnMouseDown(e);
		}

		///<summary>Raises the <see cref="E:Render"/> event.</summary>
		///<param name="drawingContext">The drawing context used to render the gauge.</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			RenderToggleSwitch(drawingContext);
		}

		/// <summary>Toggles the <see cref="IsChecked"/> property and fires the <see 
		/// cref="E:Checked"/>, <see cref="E:Unchecked"/>, or <see cref="E:Indeterminate"/> event.
		/// </summary>
		protected internal virtual void OnToggle()
		{
			IsChecked = IsChecked switch
			{
				true => IsThreeState ? (bool?)null : false,
				false => true,
				_ => false,
			};
		}

		///<summary>Raises the Unchecked event.</summary>
		protected virtual void OnUnchecked(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}

		///<summary>Returns or sets whether the focus border is rendered.</summary>
		protected bool RenderedFocused
		{
			get => (bool)GetValue(RenderedFocusedProperty);
			set => SetValue(RenderedFocusedProperty, value);
		}

		///<summary>Renders the content of the toggle switch.</summary>
		/// <param name="drawingContext">DrawingContext object.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected virtual void RenderToggleSwitch(DrawingContext drawingContext)
		{
			if (drawingContext is null)
				throw new ArgumentNullException(nameof(drawingContext));

			// Calculate the center and overall radius
			var center = new Point(ActualWidth / 2, ActualHeight / 2);
			var radius = Radius.GetPixels(Math.Min(center.X, center.Y)) * SwitchRadiusRatio;

			Pen focusPen = null;
			if (RenderedFocused && FocusBrush != null)
				focusPen = new Pen(FocusBrush, FocusExtent.GetPixels(radius));

			//
			// Render the base brush
			//

			// Render the solid base brush
			drawingContext.DrawGeometry(BaseBackground, focusPen, new EllipseGeometry(center, radius, radius));

			// Render a base accent to make the control look 3D
			drawingContext.DrawGeometry(BaseAccentBrush, null, GeometryHelper.CreateGeometry(new Circle(center, radius * 0.95)));

			//
			// Render the ball
			//

			// Define the ball brush
			var brush = BallBrush;
			var background = brush as SolidColorBrush;
			if ((IsSwitchEffectEnabled) && (background != null))
			{
				var ballBrush = new RadialGradientBrush();
				ballBrush.GradientOrigin = new Point(0.375, 0.333);
				ballBrush.GradientStops.Add(new GradientStop(Colors.White, 0));
				ballBrush.GradientStops.Add(new GradientStop(background.Color, 0.75));
				if (ballBrush.CanFreeze)
					ballBrush.Freeze();
				brush = ballBrush;
			}
			drawingContext.DrawGeometry(brush, null, new EllipseGeometry(center, radius * 0.6, radius * 0.6));

			// Calculate the currently rendered offset
			var switchOffset = SwitchOffset;

			// Now, render the switch directly above the ball
			switch (SwitchType)
			{
				case ToggleSwitchType.Circular:
					//
					// Render a circular switch shaft
					//

					// Calculate points for shaft
					var handleCenterY = radius * 0.55 * switchOffset;
					var handleOuterRadius = radius * 0.8;
					var handleInnerRadius = handleOuterRadius / 2;
					var handleInnerHeight = 0.0;

					// Outer circle rectangle
					var outerRect = new Rect(center.X - handleOuterRadius / 2, center.Y + handleCenterY - handleOuterRadius / 2, handleOuterRadius, handleOuterRadius);

					// Inner circle rectangle
					var innerRect = new Rect(center.X - handleInnerRadius / 2, center.Y - handleInnerHeight / 2, handleInnerRadius, handleInnerHeight);

					// Draw the shaft
					PathFigure shaft = null;
					if (handleCenterY < 0)
					{
						shaft = new PathFigure();
						shaft.StartPoint = new Point(innerRect.Left, center.Y + handleCenterY);
						shaft.Segments.Add(new LineSegment(new Point(innerRect.Right, center.Y + handleCenterY), true));
						shaft.Segments.Add(new LineSegment(innerRect.BottomRight, true));
						shaft.Segments.Add(new ArcSegment(innerRect.BottomLeft, new Size(handleOuterRadius / 3, handleOuterRadius / 3), 0, false, SweepDirection.Clockwise, true));
						shaft.IsClosed = true;
					}
					else if (handleCenterY > 0)
					{
						shaft = new PathFigure();
						shaft.StartPoint = new Point(innerRect.Right, center.Y + handleCenterY);
						shaft.Segments.Add(new LineSegment(new Point(innerRect.Left, center.Y + handleCenterY), true));
						shaft.Segments.Add(new LineSegment(innerRect.TopLeft, true));
						shaft.Segments.Add(new ArcSegment(innerRect.TopRight, new Size(handleOuterRadius / 3, handleOuterRadius / 3), 0, false, SweepDirection.Clockwise, true));
						shaft.IsClosed = true;
					}

					// Render the shaft
					if (shaft != null)
					{
						brush = ShaftBrush;
						background = brush as SolidColorBrush;
						if ((IsSwitchEffectEnabled) && (background != null))
						{
							var shaftBrush = new LinearGradientBrush();
							shaftBrush.StartPoint = new Point(0, 1);
							shaftBrush.EndPoint = new Point(1, 1);
							if (handleCenterY > 0)
							{
								shaftBrush.GradientStops.Add(new GradientStop(background.Color, 0.0));
								shaftBrush.GradientStops.Add(new GradientStop(Colors.White, 0.333));
								shaftBrush.GradientStops.Add(new GradientStop(background.Color, 1.0));
							}
							else
							{
								shaftBrush.GradientStops.Add(new GradientStop(Colors.White, 0.0));
								shaftBrush.GradientStops.Add(new GradientStop(background.Color, 0.3));
								shaftBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(background.Color, 2f), 1.0));
							}
							if (shaftBrush.CanFreeze)
								shaftBrush.Freeze();
							brush = shaftBrush;
						}
						drawingContext.DrawGeometry(brush, null, new PathGeometry(new[] { shaft }));
					}

					//
					// Draw the shaft's tip
					//

					brush = TipBrush;
					background = brush as SolidColorBrush;
					if ((IsSwitchEffectEnabled) && (background != null))
					{
						// Calculate the gradient offset
						var tipGradientOffset = (switchOffset + 1) / 2;

						var tipBrush = new RadialGradientBrush();
						tipBrush.GradientOrigin = new Point(0.35 + (tipGradientOffset * 0.05), 0.1 + (tipGradientOffset * 0.2));
						tipBrush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0));
						tipBrush.GradientStops.Add(new GradientStop(background.Color, 0.812));
						if (tipBrush.CanFreeze)
							tipBrush.Freeze();
						brush = tipBrush;
					}

					// Draw the tip
					drawingContext.DrawGeometry(brush, null, new EllipseGeometry(outerRect));
					break;
				case ToggleSwitchType.Flat:
					//
					// Render a flat switch shaft
					//

					// Calculate points for shaft
					var shaftOffsetY = radius * 0.7 * switchOffset;
					var shaftHeight = (radius * 0.7);
					var shaftBarHeight = shaftHeight * 0.4;

					// Shaft rectangle
					Rect shaftRect = new Rect(center.X - shaftHeight / 2, center.Y + shaftOffsetY - shaftBarHeight / 2, shaftHeight, shaftBarHeight);

					// Shaft tip rectangle
					Rect shaftTipRect = new Rect(center.X - (shaftHeight / 4), center.Y - (shaftBarHeight / 4), shaftHeight / 2, shaftBarHeight / 2);

					// Draw the shaft
					shaft = null;
					if (shaftOffsetY < 0)
					{
						shaft = new PathFigure();
						shaft.StartPoint = shaftRect.BottomLeft;
						shaft.Segments.Add(new LineSegment(shaftRect.BottomRight, true));
						shaft.Segments.Add(new LineSegment(shaftTipRect.BottomRight, true));
						shaft.Segments.Add(new LineSegment(shaftTipRect.BottomLeft, true));
						shaft.IsClosed = true;
					}
					else if (shaftOffsetY > 0)
					{
						shaft = new PathFigure();
						shaft.StartPoint = shaftRect.TopRight;
						shaft.Segments.Add(new LineSegment(shaftRect.TopLeft, true));
						shaft.Segments.Add(new LineSegment(shaftTipRect.TopLeft, true));
						shaft.Segments.Add(new LineSegment(shaftTipRect.TopRight, true));
						shaft.IsClosed = true;
					}

					// Render the shaft
					if (shaft != null)
					{
						brush = ShaftBrush;
						background = brush as SolidColorBrush;
						if ((IsSwitchEffectEnabled) && (background != null))
						{
							var shaftBrush = new LinearGradientBrush();
							shaftBrush.StartPoint = new Point(-0.188, 0.985);
							shaftBrush.EndPoint = new Point(1.23, 0.833);
							shaftBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(background.Color, 2f), 0.491));
							shaftBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(background.Color, 2f), 0.0));
							if (shaftBrush.CanFreeze)
								shaftBrush.Freeze();
							brush = shaftBrush;
						}
						drawingContext.DrawGeometry(brush, null, new PathGeometry(new[] { shaft }));
					}

					// Render the tip bar
					brush = TipBrush;
					background = brush as SolidColorBrush;
					if ((IsSwitchEffectEnabled) && (background != null))
					{
						var tipBrush = new LinearGradientBrush();
						tipBrush.StartPoint = new Point(-0.188, 0.985);
						tipBrush.EndPoint = new Point(1.23, 0.833);
						tipBrush.GradientStops.Add(new GradientStop(ColorHelper.Desaturate(background.Color, 2f), 0.0));
						tipBrush.GradientStops.Add(new GradientStop(ColorHelper.Colorize(background.Color, 2f), 0.491));
						if (tipBrush.CanFreeze)
							tipBrush.Freeze();
						brush = tipBrush;
					}
					drawingContext.DrawGeometry(brush, null, new RectangleGeometry(shaftRect));
					break;
			}
		}

		/// <summary>Returns or sets the brush used to render the shaft portion of the toggle 
		/// switch.</summary>
		/// <value>
		/// The brush used to render the shaft portion of the toggle switch. The default 
		/// is <see cref="Brushes.Gray"/>.
		/// </value>
		/// <remarks>
		/// <para>
		/// The <see cref="ToggleSwitch"/> is rendered with two shades. The 
		/// <see cref="ShaftBrush"/> is used to render the shaft portion of the switch, 
		/// while the <see cref="BallBrush"/> is used to render the ball portion of the 
		/// switch. It is suggested that the colors used to render the two portions of the 
		/// switch are two different shades of the same color.
		/// </para>
		/// </remarks>
		public Brush ShaftBrush
		{
			get => (Brush)GetValue(ShaftBrushProperty);
			set => SetValue(ShaftBrushProperty, value);
		}

		/// <summary>Returns or sets the length of time the toggle should take to 
		/// animate.</summary>
		/// <value>
		/// The length of time the toggle should take to animate. The default is 
		/// 250 milliseconds.
		/// </value>
		/// <remarks>
		/// <para>When the <see cref="ToggleSwitch"/> is toggled, the ball and shaft actually 
		/// animate to the new on or off position. This property defines how long it takes to 
		/// animate the control. A shorter interval means the switch toggles more quickly, 
		/// while a longer interval means the switch toggles more slowly.</para>
		/// </remarks>
		public Duration SwitchInterval
		{
			get => (Duration)GetValue(SwitchIntervalProperty);
			set => SetValue(SwitchIntervalProperty, value);
		}

		/// <summary>Returns or sets the radius ratio of the switch portion of the switch to 
		/// the overall radius.</summary>
		/// <value>
		/// The radius ratio of the switch to the overall radius. The 
		/// default is .75. The value will always be between 0 and 1.
		/// </value>
		/// <remarks>
		/// <para>The <see cref="SwitchRadiusRatio"/> determines the size of the actual 
		/// switch so that there is room to position the switch at or outside of the left 
		/// and right sides of the base.</para>
		/// </remarks>
		public double SwitchRadiusRatio
		{
			get => (double)GetValue(SwitchRadiusRatioProperty);
			set => SetValue(SwitchRadiusRatioProperty, value);
		}

		/// <summary>Returns the current offset of the switch.</summary>
		/// <value>
		/// The current offset of the switch. The default 
		/// is 0. The value will always be between -1 and 1.
		/// </value>
		protected double SwitchOffset
		{
			get => (double)GetValue(SwitchOffsetProperty);
			set => SetValue(SwitchOffsetProperty, value);
		}

		/// <summary>Returns or sets the type of switch to render.</summary>
		/// <value>The <see cref="ToggleSwitchType"/>. The default is <see cref="ToggleSwitchType.Circular"/>.</value>
		public ToggleSwitchType SwitchType
		{
			get => (ToggleSwitchType)GetValue(SwitchTypeProperty);
			set => SetValue(SwitchTypeProperty, value);
		}

		/// <summary>Returns or sets the brush used to render the tip on the end of the shaft.</summary>
		/// <value>
		/// The brush used to render the tip on the end of the shaft. The default is 
		/// <see cref="Brushes.Gray"/>.
		/// </value>
		public Brush TipBrush
		{
			get => (Brush)GetValue(TipBrushProperty);
			set => SetValue(TipBrushProperty, value);
		}

		/// <summary>Updates the current switch's offset based on the <see cref="IsChecked"/> 
		/// value.</summary>
		protected virtual void UpdateSwitchOffset()
		{
			if (switchStoryboard != null)
				switchStoryboard.Children.Clear();
			else
				switchStoryboard = new Storyboard();

			// Determine what the final switch offset should be based on the state of IsChecked
			double targetSwitchOffset;
			if (IsChecked == true)
				targetSwitchOffset = -1;
			else if (IsChecked == false)
				targetSwitchOffset = 1;
			else
				targetSwitchOffset = -0.3;

			// Check if the control is finished initializing
			if (IsInitialized)
			{
				// If the control is initialized, animate to the target value
				var doubleAnimation = new DoubleAnimation();
				doubleAnimation.To = targetSwitchOffset;
				doubleAnimation.Duration = SwitchInterval;
				Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(SwitchOffsetProperty));
				switchStoryboard.Children.Add(doubleAnimation);
				switchStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, true);
			}
			else
			{
				// If the control is not initialized, immediately set it
				this.BeginAnimation(SwitchOffsetProperty, null);
				SwitchOffset = targetSwitchOffset;
			}
		}

		private static void OnIsCheckedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var toggleSwitch = d as ToggleSwitch;
			if (toggleSwitch == null)
				return;

			toggleSwitch.UpdateSwitchOffset();

			var oldValue = (bool?)e.OldValue;
			var newValue = (bool?)e.NewValue;

			// Notify the automation peer if it exists
			// This will raise appropriate Automation events
			var automationPeer = UIElementAutomationPeer.FromElement(toggleSwitch) as ToggleSwitchAutomationPeer;
			if (automationPeer != null)
				automationPeer.RaiseToggleStatePropertyChangedEvent(oldValue, newValue);

			// Fires the Checked, Unchecked or Indeterminate event, whichever is appropriate
			if (newValue == true)
				toggleSwitch.OnChecked(new RoutedEventArgs(CheckedEvent));
			else if (newValue == false)
				toggleSwitch.OnUnchecked(new RoutedEventArgs(UncheckedEvent));
			else
				toggleSwitch.OnIndeterminate(new RoutedEventArgs(IndeterminateEvent));
		}

		/// <summary>Initializes the <see cref="ToggleSwitch"/> class.</summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ToggleSwitch()
		{
			CircularGaugeBase.BackgroundTypeProperty.OverrideMetadata(typeof(ToggleSwitch), new FrameworkPropertyMetadata(CircularBackgroundType.None, FrameworkPropertyMetadataOptions.AffectsRender));
		}

		/// <summary>Initializes a new instance of the <see cref="ToggleSwitch"/> class.</summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ToggleSwitch()
		{
			var multiBinding = new MultiBinding();
			multiBinding.Converter = new QuaneniaSoftware.Windows.Data.BooleanOrConverter();
			multiBinding.Bindings.Add(new Binding("IsFocused") { Source = this });
			multiBinding.Bindings.Add(new Binding("IsKeyboardFocusWithin") { Source = this });
			SetBinding(RenderedFocusedProperty, multiBinding);

			UpdateSwitchOffset();
		}
	}
}
