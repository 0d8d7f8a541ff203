namespace QuaneniaSoftware.Windows.Controls.Gauge {
	using QuaneniaSoftware.Windows;
	using QuaneniaSoftware.Windows.Controls;
	using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
	using QuaneniaSoftware.Windows.Media;
	using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Media;

	/// <summary>
	/// Represents a component that indicates values in a digital (dot matrix or segmented) character format.
	/// </summary>
	public class DigitalGauge : RectangularGaugeBase {

		private DigitalLabelBase digitalLabel;

		// Properties (DependencyProperty)

		/// <summary>Identifies the BlinkInterval dependency property.</summary>
		public static readonly DependencyProperty BlinkIntervalProperty = DigitalLabelBase.BlinkIntervalProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterCasing dependency property.</summary>
		public static readonly DependencyProperty CharacterCasingProperty = DigitalLabelBase.CharacterCasingProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterCount dependency property.</summary>
		public static readonly DependencyProperty CharacterCountProperty = DigitalLabelBase.CharacterCountProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterHeight dependency property.</summary>
		public static readonly DependencyProperty CharacterHeightProperty = DigitalLabelBase.CharacterHeightProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterPadding dependency property.</summary>
		public static readonly DependencyProperty CharacterPaddingProperty = DependencyProperty.Register("CharacterPadding", typeof(Thickness), typeof(DigitalGauge), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

		/// <summary>Identifies the CharacterOverflowAlignment dependency property.</summary>
		public static readonly DependencyProperty CharacterOverflowAlignmentProperty = DigitalLabelBase.CharacterOverflowAlignmentProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterSpacing dependency property.</summary>
		public static readonly DependencyProperty CharacterSpacingProperty = DigitalLabelBase.CharacterSpacingProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the CharacterType dependency property.</summary>
		public static readonly DependencyProperty CharacterTypeProperty = DependencyProperty.Register("CharacterType", typeof(DigitalCharacterType), typeof(DigitalGauge), new FrameworkPropertyMetadata(DigitalCharacterType.Segment14Normal, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(DigitalGauge.OnCharacterTypeChanged)));

		/// <summary>Identifies the CharacterWidthRatio dependency property.</summary>
		public static readonly DependencyProperty CharacterWidthRatioProperty = DigitalLabelBase.CharacterWidthRatioProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the DimmedBrush dependency property.</summary>
		public static readonly DependencyProperty DimmedBrushProperty = DigitalLabelBase.DimmedBrushProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the Foreground dependency property.</summary>
		public static readonly DependencyProperty ForegroundProperty = DigitalLabelBase.ForegroundProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the LedOffOpacity dependency property.</summary>
		public static readonly DependencyProperty LedOffOpacityProperty = DigitalLabelBase.LedOffOpacityProperty.AddOwner(typeof(DigitalGauge), new FrameworkPropertyMetadata(0d));

		/// <summary>Identifies the LedOnOpacity dependency property.</summary>
		public static readonly DependencyProperty LedOnOpacityProperty = DigitalLabelBase.LedOnOpacityProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the LedState dependency property.</summary>
		public static readonly DependencyProperty LedStateProperty = DigitalLabelBase.LedStateProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the RefreshRate dependency property.</summary>
		public static readonly DependencyProperty RefreshRateProperty = DigitalLabelBase.RefreshRateProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the ScrollInterval dependency property.</summary>
		public static readonly DependencyProperty ScrollIntervalProperty = DigitalLabelBase.ScrollIntervalProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the ScrollState dependency property.</summary>
		public static readonly DependencyProperty ScrollStateProperty = DigitalLabelBase.ScrollStateProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the SkewAngleX dependency property.</summary>
		public static readonly DependencyProperty SkewAngleXProperty = DigitalLabelBase.SkewAngleXProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the SkewAngleY dependency property.</summary>
		public static readonly DependencyProperty SkewAngleYProperty = DigitalLabelBase.SkewAngleYProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Identifies the Value dependency property.</summary>
		public static readonly DependencyProperty ValueProperty = DigitalLabelBase.ValueProperty.AddOwner(typeof(DigitalGauge));

		/// <summary>Initializes a new instance of the <see cref="DigitalGauge"/> class.</summary>
		public DigitalGauge() : base() {
			// Initialize the label
			this.OnCharacterTypeChanged();
		}

		/// <summary>Called when the <b>CharacterType</b> property value changes.</summary>
		/// <param name="d">The <see cref="DependencyObject"/> on which the property has changed value.</param>
		/// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
		private static void OnCharacterTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var digitalGauge = d as DigitalGauge;
			if (digitalGauge != null) digitalGauge.OnCharacterTypeChanged();
		}

		/// <summary>Called when the <b>CharacterType</b> property value changes.</summary>
		private void OnCharacterTypeChanged() {

			// Remove and cleanup the old label
			if (this.digitalLabel != null) {
				((IVisualParent)this).RemoveVisualChild(this.digitalLabel);
				((ILogicalParent)this).RemoveLogicalChild(this.digitalLabel);
				this.digitalLabel = null;
			}

			// Create a new label
			switch (this.CharacterType) {
				case DigitalCharacterType.DotMatrix5By7Ellipse:
					this.digitalLabel = new DigitalLabelDotMatrix5by7(DotMatrixShapeType.Ellipse);
					break;

				case DigitalCharacterType.DotMatrix5By7Rectangle:
					this.digitalLabel = new DigitalLabelDotMatrix5by7(DotMatrixShapeType.Rectangle);
					break;

				case DigitalCharacterType.Segment7Normal:
					this.digitalLabel = new DigitalLabelSegment7Normal();
					break;

				case DigitalCharacterType.Segment7Trapezoid:
					this.digitalLabel = new DigitalLabelSegment7Trapezoid();
					break;

				case DigitalCharacterType.Segment14Normal:
					this.digitalLabel = new DigitalLabelSegment14Normal();
					break;
			}

			if (this.digitalLabel == null)
				return;

			// Bind the new label
			this.digitalLabel.SetBinding(DigitalLabelBase.BlinkIntervalProperty, new Binding("BlinkInterval") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterOverflowAlignmentProperty, new Binding("CharacterOverflowAlignment") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterCasingProperty, new Binding("CharacterCasing") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterCountProperty, new Binding("CharacterCount") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterHeightProperty, new Binding("CharacterHeight") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterSpacingProperty, new Binding("CharacterSpacing") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.CharacterWidthRatioProperty, new Binding("CharacterWidthRatio") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.DimmedBrushProperty, new Binding("DimmedBrush") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.ForegroundProperty, new Binding("Foreground") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.LedOffOpacityProperty, new Binding("LedOffOpacity") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.LedOnOpacityProperty, new Binding("LedOnOpacity") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.LedStateProperty, new Binding("LedState") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.RefreshRateProperty, new Binding("RefreshRate") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.ScrollIntervalProperty, new Binding("ScrollInterval") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.ScrollStateProperty, new Binding("ScrollState") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.SkewAngleXProperty, new Binding("SkewAngleX") { Source = this });
			this.digitalLabel.SetBinding(DigitalLabelBase.SkewAngleYProperty, new Binding("SkewAngleY") { Source = this });

			this.digitalLabel.SetBinding(DigitalLabelBase.ValueProperty, new Binding("Value") { Source = this });

			((ILogicalParent)this).AddLogicalChild(this.digitalLabel);
			((IVisualParent)this).AddVisualChild(this.digitalLabel);
		}

		/// <summary>Positions child elements and determines a size for this element.</summary>
		/// <param name="finalSize">The final area within the parent that this object should use to
		/// arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize) {

			// Arrange the digital label first
			if (this.digitalLabel != null) {

				var xLocation = finalSize.Width / 2d - this.digitalLabel.DesiredSize.Width / 2d;
				var yLocation = finalSize.Height / 2d - this.digitalLabel.DesiredSize.Height / 2d;
				this.digitalLabel.Arrange(new Rect(new Point(xLocation, yLocation), this.digitalLabel.DesiredSize));
			}

			// Return the base implementation
			return base.ArrangeOverride(finalSize);
		}

		/// <summary>Gets or sets the amount of time to wait before blinking character(s).</summary>
		/// <value>A <see cref="Duration"/> that is the amount of time to wait before blinking character(s).</value>
		public Duration BlinkInterval {
			get { return (Duration)base.GetValue(BlinkIntervalProperty); }
			set { base.SetValue(BlinkIntervalProperty, value); }
		}

		/// <summary>Gets or sets a value indicating the casing of the text within the control.</summary>
		/// <value>A <see cref="CharacterCasing"/> enumeration value indicating the casing of the text within the control.</value>
		public CharacterCasing CharacterCasing {
			get { return (CharacterCasing)base.GetValue(CharacterCasingProperty); }
			set { base.SetValue(CharacterCasingProperty, value); }
		}

		/// <summary>Gets or sets the expected number of characters the control will be required to display.</summary>
		/// <value>An <see cref="int"/> that is the expected number of characters the control will be required to display.</value>
		public int CharacterCount {
			get { return (int)base.GetValue(CharacterCountProperty); }
			set { base.SetValue(CharacterCountProperty, value); }
		}

		/// <summary>Gets or sets the height of a single character.</summary>
		/// <value>A <see cref="double"/> that is the height of a single character.</value>
		public double CharacterHeight {
			get { return (double)base.GetValue(CharacterHeightProperty); }
			set { base.SetValue(CharacterHeightProperty, value); }
		}

		/// <summary>Gets or sets the amount of space within the digital gauge, surrounding all sides of the character positions.</summary>
		/// <value>A <see cref="Thickness"/> that is the amount of space within the digital gauge, surrounding all sides of the character positions.</value>
		/// <remarks>
		/// This property is used to inset the character positions within the digital gauge with extra space.
		/// </remarks>
		public Thickness CharacterPadding {
			get { return (Thickness)base.GetValue(CharacterPaddingProperty); }
			set { base.SetValue(CharacterPaddingProperty, value); }
		}

		/// <summary>Gets or sets a value indicating how to align display character overflow.</summary>
		/// <value>A <see cref="DigitalCharacterOverflowAlignment"/> value indicating how to align display character overflow.</value>
		/// <remarks>
		/// Character overflows occur when the <see cref="DigitalGauge"/> is too small to display a single one-character position.
		/// In this situation character overflow will be displayed at the position indicated by this property.
		/// </remarks>
		public DigitalCharacterOverflowAlignment CharacterOverflowAlignment {
			get { return (DigitalCharacterOverflowAlignment)base.GetValue(CharacterOverflowAlignmentProperty); }
			set { base.SetValue(CharacterOverflowAlignmentProperty, value); }
		}

		/// <summary>Gets or sets the spacing between individual digital characters.</summary>
		/// <value>A <see cref="double"/> that is the spacing between individual digital characters.</value>
		public double CharacterSpacing {
			get { return (double)base.GetValue(CharacterSpacingProperty); }
			set { base.SetValue(CharacterSpacingProperty, value); }
		}

		/// <summary>Gets or sets the type of character that will be drawn.</summary>
		/// <value>A <see cref="DigitalCharacterType"/> enumeration value indicating the type of character that will be drawn.</value>
		public DigitalCharacterType CharacterType {
			get { return (DigitalCharacterType)base.GetValue(CharacterTypeProperty); }
			set { base.SetValue(CharacterTypeProperty, value); }
		}

		/// <summary>Gets or sets the width compared to height ratio of each character.</summary>
		/// <value>A <see cref="double"/> that is the width compared to height ratio of each character.</value>
		public double CharacterWidthRatio {
			get { return (double)base.GetValue(CharacterWidthRatioProperty); }
			set { base.SetValue(CharacterWidthRatioProperty, value); }
		}

		/// <summary>Gets or sets the brush to be used for "dimmed" items.</summary>
		/// <value>A <see cref="Brush"/> that is the brush to be used for "dimmed" items.</value>
		/// <remarks>
		/// This property is only used when the <see cref="CharacterType"/> is <see cref="DigitalCharacterType.Segment14Normal"/> or
		/// <see cref="DigitalCharacterType.Segment7Normal"/>.  A dimmed item is an unlit segment or LED.
		/// </remarks>
		public Brush DimmedBrush {
			get { return (Brush)base.GetValue(DigitalLabelBase.DimmedBrushProperty); }
			set { base.SetValue(DigitalLabelBase.DimmedBrushProperty, value); }
		}

		/// <summary>Gets or sets a brush that describes the foreground color.</summary>
		/// <value>A <see cref="Brush"/> that describes the foreground color.</value>
		public Brush Foreground {
			get { return (Brush)base.GetValue(ForegroundProperty); }
			set { base.SetValue(ForegroundProperty, value); }
		}

		/// <summary>Gets or sets the opacity value applied to non "on" LEDs.</summary>
		/// <value>A <see cref="double"/> that is the opacity value applied to non "on" LEDs.</value>
		/// <remarks>
		/// This property is only used when the <see cref="CharacterType"/> is <see cref="DigitalCharacterType.DotMatrix5By7Rectangle"/>
		/// or <see cref="DigitalCharacterType.DotMatrix5By7Ellipse"/>.  An "on" LED is one that is lit.
		/// </remarks>
		public double LedOffOpacity {
			get { return (double)base.GetValue(LedOffOpacityProperty); }
			set { base.SetValue(LedOffOpacityProperty, value); }
		}

		/// <summary>Gets or sets the opacity value applied to "on" LEDs.</summary>
		/// <value>A <see cref="double"/> that is the opacity value applied to "on" LEDs.</value>
		/// <remarks>
		/// This property is only used when the <see cref="CharacterType"/> is <see cref="DigitalCharacterType.DotMatrix5By7Rectangle"/>
		/// or <see cref="DigitalCharacterType.DotMatrix5By7Ellipse"/>.  An "on" LED is one that is lit.
		/// </remarks>
		public double LedOnOpacity {
			get { return (double)base.GetValue(LedOnOpacityProperty); }
			set { base.SetValue(LedOnOpacityProperty, value); }
		}

		/// <summary>Gets or sets a value indicating whether to show LEDs or not.</summary>
		/// <value>A <see cref="LedState"/> enumeration that is a value indicating whether to show LEDs or not.</value>
		public LedState LedState {
			get { return (LedState)base.GetValue(LedStateProperty); }
			set { base.SetValue(LedStateProperty, value); }
		}

		/// <summary>Gets an enumerator to the logical children.</summary>
		protected override IEnumerator LogicalChildren {
			get {
				// Return the children
				return LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.digitalLabel);
			}
		}

		/// <summary>Measures the size required for child elements and determines a size for this element.</summary>
		/// <param name="availableSize">The available size that parent elements can give to the child elements.</param>
		/// <returns>
		/// The desired size of the element.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {

			// Measure the digital label first
			if (this.digitalLabel != null) {

				// Determine the available size
				var margin = this.CharacterPadding;
				var size = availableSize;
				size.Width = Math.Max(0, size.Width - (margin.Left + margin.Right));
				size.Height = Math.Max(0, size.Height - (margin.Top + margin.Bottom));

				// Measure
				this.digitalLabel.Measure(size);
			}

			// Return the base implementation
			return base.MeasureOverride(availableSize);
		}

		/// <summary>Gets or sets the amount of time to wait before refreshing the control's display.</summary>
		/// <value>A <see cref="Duration"/> that is the amount of time to wait before refreshing the control's display.</value>
		public Duration RefreshRate {
			get { return (Duration)base.GetValue(RefreshRateProperty); }
			set { base.SetValue(RefreshRateProperty, value); }
		}

		/// <summary>Gets or sets the amount of time to wait before scrolling the character(s).</summary>
		/// <value>A <see cref="Duration"/> that is the amount of time to wait before scrolling the character(s).</value>
		public Duration ScrollInterval {
			get { return (Duration)base.GetValue(ScrollIntervalProperty); }
			set { base.SetValue(ScrollIntervalProperty, value); }
		}

		/// <summary>Gets or sets a value indicating how to scroll overflowed characters.</summary>
		/// <value>A <see cref="DigitalCharacterScrollState"/> value indicating how to scroll overflowed characters.</value>
		/// <remarks>
		/// Character overflows occur when the <see cref="DigitalGauge"/> is too small to display a single one-character position.
		/// In this situation character overflow will be scrolled either in a circular manner or cease scrolling altogether,
		/// hiding overflowed characters from view.
		/// </remarks>
		public DigitalCharacterScrollState ScrollState {
			get { return (DigitalCharacterScrollState)base.GetValue(ScrollStateProperty); }
			set { base.SetValue(ScrollStateProperty, value); }
		}

		/// <summary>Gets or sets the skew angle in degrees on the x-axis.</summary>
		/// <value>A <see cref="double"/> that is the skew angle in degrees on the x-axis.</value>
		public double SkewAngleX {
			get { return (double)base.GetValue(SkewAngleXProperty); }
			set { base.SetValue(SkewAngleXProperty, value); }
		}

		/// <summary>Gets or sets the skew angle in degrees on the y-axis.</summary>
		/// <value>A <see cref="double"/> that is the skew angle in degrees on the y-axis.</value>
		public double SkewAngleY {
			get { return (double)base.GetValue(SkewAngleYProperty); }
			set { base.SetValue(SkewAngleYProperty, value); }
		}

		/// <summary>Gets or sets the value to display.</summary>
		/// <value>An instance of <see cref="Object"/> that is the value to display.</value>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public object Value {
			get { return base.GetValue(ValueProperty); }
			set { base.SetValue(ValueProperty, value); }
		}

	}
}
