using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
using QuaneniaSoftware.Products.Gauge;
using QuaneniaSoftware.Products;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <summary>Represents the base class of gauges.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.Windows.Markup.ContentProperty("Items")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public abstract class GaugeBase : GaugeElement {

		private LogicalChildrenCollection<UIElement>	children;
		private QuaneniaLicenseToken						licenseToken;

		// Register the dependency properties
		private static readonly DependencyPropertyKey	unitBaseXPropertyKey	= DependencyProperty.RegisterReadOnly(nameof(UnitBaseX), typeof(double), typeof(GaugeBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));
		private static readonly DependencyPropertyKey	unitBaseYPropertyKey	= DependencyProperty.RegisterReadOnly(nameof(UnitBaseY), typeof(double), typeof(GaugeBase), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="P:Background" /> dependency property.</summary>
		public static readonly DependencyProperty		BackgroundProperty					= Control.BackgroundProperty.AddOwner(typeof(GaugeBase), new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="P:IsBackgroundEffectEnabled" /> dependency property.</summary>
		public static readonly DependencyProperty		IsBackgroundEffectEnabledProperty	= DependencyProperty.Register(nameof(IsBackgroundEffectEnabled), typeof(bool), typeof(GaugeBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="P:IsRimEffectEnabled" /> dependency property.</summary>
		public static readonly DependencyProperty		IsRimEffectEnabledProperty			= DependencyProperty.Register(nameof(IsRimEffectEnabled), typeof(bool), typeof(GaugeBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the attached <see cref="P:Origin" /> dependency property.</summary>
		public static readonly DependencyProperty		OriginProperty						= DependencyProperty.RegisterAttached(nameof(Origin), typeof(CoordinateOrigin), typeof(GaugeBase), new FrameworkPropertyMetadata(CoordinateOrigin.Center, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, (d, e) => { UIElement element = (UIElement)d; if (element != null) (VisualTreeHelperExtended.GetAncestor(element, typeof(GaugeBase)) as GaugeBase)?.InvalidateMeasure(); }));
		/// <summary>Identifies the <see cref="P:RimBrush" /> dependency property.</summary>
		public static readonly DependencyProperty		RimBrushProperty					= DependencyProperty.Register(nameof(RimBrush), typeof(Brush), typeof(GaugeBase), new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="P:UnitBaseX" /> dependency property.</summary>
		public static readonly DependencyProperty		UnitBaseXProperty						= unitBaseXPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="P:UnitBaseY" /> dependency property.</summary>
		public static readonly DependencyProperty		UnitBaseYProperty						= unitBaseYPropertyKey.DependencyProperty;
		/// <summary>Identifies the attached <see cref="P:X" /> dependency property.</summary>
		public static readonly DependencyProperty		XProperty							= DependencyProperty.RegisterAttached(nameof(X), typeof(Unit), typeof(GaugeBase), new FrameworkPropertyMetadata(Unit.Pixel(0), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, (d, e) => { UIElement element = (UIElement)d; if (element != null) (VisualTreeHelperExtended.GetAncestor(element, typeof(GaugeBase)) as GaugeBase)?.InvalidateMeasure(); }));
		/// <summary>Identifies the attached <see cref="P:Y" /> dependency property.</summary>
		public static readonly DependencyProperty		YProperty							= DependencyProperty.RegisterAttached(nameof(Y), typeof(Unit), typeof(GaugeBase), new FrameworkPropertyMetadata(Unit.Pixel(0), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, (d, e) => { UIElement element = (UIElement)d; if (element != null) (VisualTreeHelperExtended.GetAncestor(element, typeof(GaugeBase)) as GaugeBase)?.InvalidateMeasure(); }));

		/// <summary>Initializes the static members of the <see cref="GaugeBase" /> class.</summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static GaugeBase() {
			UIElement.ClipToBoundsProperty.OverrideMetadata(typeof(GaugeBase), new FrameworkPropertyMetadata(true));
		}
		
		/// <summary>Initializes a new instance of the <see cref="GaugeBase" /> class.</summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		protected GaugeBase() {
			children = new LogicalChildrenCollection<UIElement>(this, true);

			AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
			AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(OnUnloaded));
		}

		private void OnLoaded(object sender, RoutedEventArgs e) => this.licenseToken = new GaugeLicenseToken(this);

		/// <summary>When overridden in a derived class, participates in rendering operations that are directed by the layout system.</summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>The actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			foreach (UIElement child in Items) {
				if (child != null) {
					child.Arrange(new Rect(this.GetLocation(child, finalSize), child.DesiredSize));
				}
			}
			return base.ArrangeOverride(finalSize);
		}

		/// <summary>Gets or sets a brush that describes the background of a control.</summary>
		/// <returns>A brush that describes the background of the control. The default is <see cref="P:System.Windows.Media.Brushes.Gray" />. </returns>
		public Brush Background {
			get => (Brush)GetValue(BackgroundProperty);
			set => this.SetValue(BackgroundProperty, value);
		}
		
		/// <summary>Gets the element's location for the specified size.</summary>
		/// <param name="element">The element to get the location for.</param>
		/// <param name="size">The size the element locates within.</param>
		/// <returns>The location of the element.</returns>
		protected virtual Point GetLocation(UIElement element, Size size) {
			if (element == null)
				throw new ArgumentNullException(nameof(element));

			HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
			VerticalAlignment verticalAlignment = VerticalAlignment.Center;

			if (element is FrameworkElement frameworkElement) {
				horizontalAlignment = frameworkElement.HorizontalAlignment;
				verticalAlignment = frameworkElement.VerticalAlignment;
			}

			// Convert from element relative to gauge relative
			double width = size.Width, height = size.Height, left = 0, top = 0;
			switch (GetOrigin(element)) {
				case CoordinateOrigin.TopLeft:
					// Neutral
					break;
				case CoordinateOrigin.TopRight:
					left = size.Width;
					break;
				case CoordinateOrigin.BottomLeft:
					top = size.Height;
					break;
				case CoordinateOrigin.BottomRight:
					left = size.Width;
					top = size.Height;
					break;
				case CoordinateOrigin.CenterTop:
					left = width / 2d;
					break;
				case CoordinateOrigin.CenterBottom:
					left = width / 2d;
					top = size.Height;
					break;
				case CoordinateOrigin.MiddleLeft:
					top = height / 2d;
					break;
				case CoordinateOrigin.MiddleRight:
					left = size.Width;
					top = height / 2d;
					break;
				default:
					left = width / 2d;
					top = height / 2d;
					break;
			}

			double actualX = element.DesiredSize.Width == 0d ? size.Width : element.DesiredSize.Width;
			double actualY = element.DesiredSize.Height == 0d ? size.Height : element.DesiredSize.Height;

			double x = GetX(element).GetPixels(this.UnitBaseX);
			double y = GetY(element).GetPixels(this.UnitBaseY);

			// Apply alignment
			if (HorizontalAlignment.Left == horizontalAlignment) {
				x = left + x;
			}
			else if (HorizontalAlignment.Right == horizontalAlignment) {
				x = left + x - actualX;
			}
			else {
				x = left + x - actualX / 2;
			}

			if (VerticalAlignment.Top == verticalAlignment) {
				y = top + y;
			}
			else if (VerticalAlignment.Bottom == verticalAlignment) {
				y = top + y - actualY;
			}
			else {
				y = top + y - actualY / 2;
			}
			return new Point(x, y);
		}

		/// <summary>Gets the origin of the element.</summary>
		/// <param name="obj">The element to get the origin for.</param>
		/// <returns>The origin of the element.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static CoordinateOrigin GetOrigin(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (CoordinateOrigin)obj.GetValue(OriginProperty);
		}

		/// <summary>Gets the value of the <see cref="P:X" /> attached property for a specified element.</summary>
		/// <param name="obj">The element from which the property value is read.</param>
		/// <returns>The value of the <see cref="P:X" /> attached property of the element.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static Unit GetX(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (Unit)obj.GetValue(XProperty);
		}

		/// <summary>Gets the value of the <see cref="P:Y" /> attached property for a specified element.</summary>
		/// <param name="obj">The element from which the property value is read.</param>
		/// <returns>The value of the <see cref="P:Y" /> attached property of the element.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static Unit GetY(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (Unit)obj.GetValue(YProperty);
		}

		/// <summary>Gets or sets a value indicating whether the gauge background effect should be rendered.</summary>
		/// <returns>True if the gauge background effect should be rendered; otherwise, false.</returns>
		public bool IsBackgroundEffectEnabled {
			get => (bool)this.GetValue(IsBackgroundEffectEnabledProperty);
			set => this.SetValue(IsBackgroundEffectEnabledProperty, value);
		}

		/// <summary>Gets or sets a value indicating whether the gauge rim effect should be rendered.</summary>
		/// <returns>True if the gauge rim effect should be rendered; otherwise, false.</returns>
		public bool IsRimEffectEnabled {
			get => (bool)this.GetValue(IsRimEffectEnabledProperty);
			set => this.SetValue(IsRimEffectEnabledProperty, value);
		}

		/// <summary>Gets a collection of used to contain the children of this gauge.</summary>
		/// <returns>The collection of children.</returns>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public LogicalChildrenCollection<UIElement> Items => this.children;
		/// <summary>Gets an enumerator for logical child elements of this element.</summary>
		/// <returns>An enumerator for logical child elements of this element.</returns>
		protected override IEnumerator LogicalChildren => LogicalTreeHelperExtended.Merge(base.LogicalChildren, Items);

		/// <summary>Measure this control.</summary>
		/// <param name="availableSize">The available size for the control.</param>
		/// <returns>The size the control will require.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size maxSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (UIElement child in Items) {
				child?.Measure(maxSize);
			}
			return base.MeasureOverride(availableSize);
		}

		/// <summary>Creates the automation peer for this element.</summary>
		/// <returns>The new automation peer.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() => new GaugeBaseAutomationPeer(this);

		/// <summary>Called when the RenderSize property changes.</summary>
		/// <param name="sizeInfo">Information about the size change.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			this.UpdateUnitBases();
			base.OnRenderSizeChanged(sizeInfo);
		}

		private void OnUnloaded(object sender, RoutedEventArgs e) {
			if (this.licenseToken != null) {
				this.licenseToken.Dispose();
				this.licenseToken = null;
			}
		}

		/// <summary>Gets or sets the coordinate origin.</summary>
		/// <returns>The coordinate origin.</returns>
		public CoordinateOrigin Origin {
			get => (CoordinateOrigin)GetValue(OriginProperty);
			set => this.SetValue(OriginProperty, value);
		}

		/// <summary>Gets or sets a brush that describes the rim of a gauge.</summary>
		/// <returns>A brush that describes the rim of the gauge. The default is <see cref="P:System.Windows.Media.Brushes.DarkGray" />. </returns>
		public Brush RimBrush {
			get => (Brush)GetValue(RimBrushProperty);
			set => this.SetValue(RimBrushProperty, value);
		}

		/// <summary>Sets the origin of the element.</summary>
		/// <param name="obj">The element to set the origin for.</param>
		/// <param name="value">The value to set.</param>
		public static void SetOrigin(DependencyObject obj, CoordinateOrigin value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(OriginProperty, value);
		}

		/// <summary>Sets the <see cref="P:X" /> attached property for a specified element.</summary>
		/// <param name="obj">The element to which the attached property is written.</param>
		/// <param name="value">The value to set.</param>
		public static void SetX(DependencyObject obj, Unit value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(XProperty, value);
		}

		/// <summary>Sets the <see cref="P:Y" /> attached property for a specified element.</summary>
		/// <param name="obj">The element to which the attached property is written.</param>
		/// <param name="value">The value to set.</param>
		public static void SetY(DependencyObject obj, Unit value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(YProperty, value);
		}

		/// <summary>Shows the Quanenia Software about window.</summary>
		public void ShowAboutWindow() {
			if (this.licenseToken != null) this.licenseToken.ShowAboutWindow();
		}

		/// <summary>Converts the current rendered portion of the visual to a bitmap for a specified horizontal and vertical resolution.</summary>
		/// <param name="dpiX">The horizontal resolution of the targeted <see cref="T:System.Windows.Media.Imaging.BitmapSource" />, expressed in DPI.</param>
		/// <param name="dpiY">The vertical resolution of the targeted <see cref="T:System.Windows.Media.Imaging.BitmapSource" />, expressed in DPI.</param>
		/// <returns>A custom <see cref="T:System.Windows.Media.Imaging.RenderTargetBitmap" /> class representation of the current portion of a <see cref="T:System.Windows.Media.Visual" /> that has been rendered.</returns>
		public BitmapSource ToBitmap(double dpiX, double dpiY) {
			Size size = MeasureCore(new Size(double.PositiveInfinity, double.PositiveInfinity));
			if ((size.Width == 0) || (size.Height == 0)) return null;
			RenderTargetBitmap result = new RenderTargetBitmap((Int32)(ActualWidth * dpiX / 96), (Int32)(ActualHeight * dpiY / 96), dpiX, dpiY, PixelFormats.Pbgra32);

			UIElement parent = VisualTreeHelperExtended.GetAncestor(this, typeof(UIElement)) as UIElement;
			// Generate a drawing of the gauge's contents in case it uses things like a shader effects as them
			//   aren't rendered correctly when drawn onto a render target bitmap.
			if (parent != null) {
				DrawingVisual visual = new DrawingVisual();
				using (DrawingContext dc = visual.RenderOpen()) {
					VisualBrush brush = new VisualBrush(this);
					if (brush.CanFreeze) brush.Freeze();
					dc.DrawRectangle(brush, null, new Rect(new Point(), this.RenderSize));
				}
				result.Render(visual);
			}
			else {
				result.Render(this);
			}

			return result;
		}

		/// <summary>Gets or sets the unit base for X.</summary>
		/// <returns>The unit base.</returns>
		public double UnitBaseX {
			get => (double)GetValue(UnitBaseXProperty);
			protected set => this.SetValue(unitBaseXPropertyKey, value);
		}

		/// <summary>Gets or sets the unit base for Y.</summary>
		/// <returns>The unit base.</returns>
		public double UnitBaseY {
			get => (double)GetValue(UnitBaseYProperty);
			protected set => this.SetValue(unitBaseYPropertyKey, value);
		}
		
		/// <summary>Updates the unit bases X and Y values.</summary>
		protected virtual void UpdateUnitBases() {
			this.UnitBaseX = this.ActualWidth;
			this.UnitBaseY = this.ActualHeight;
		}
		
		/// <summary>Gets or sets the x-coordinate within its parent container.</summary>
		/// <returns>The x-coordinate within its parent container. The default is Unit.Pixel(0).</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X")]
		public Unit X {
			get => (Unit)GetValue(XProperty);
			set => this.SetValue(XProperty, value);
		}

		/// <summary>Gets or sets the y-coordinate within its parent container.</summary>
		/// <returns>The y-coordinate within its parent container. The default is Unit.Pixel(0).</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y")]
		public Unit Y {
			get => (Unit)GetValue(YProperty);
			set => this.SetValue(YProperty, value);
		}
	}
}
