using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
    /// <summary>
    /// Represents a rectangular-shaped gauge.
    /// </summary>
	[DesignTimeVisible(false)]
	public abstract class RectangularGaugeBase : GaugeBase {
		
		private RectangularGlassEffect rectangularGlassEffect;
		
		/// <summary>
		/// Identifies the <see cref="BackgroundGeometry"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundGeometryProperty = CircularGaugeBase.BackgroundGeometryProperty.AddOwner(typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Identifies the <see cref="BackgroundImageSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundImageSourceProperty = CircularGaugeBase.BackgroundImageSourceProperty.AddOwner(typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Identifies the <see cref="BackgroundSizeRatio"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundSizeRatioProperty = DependencyProperty.Register("BackgroundSizeRatio", typeof(double), typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(0.88, FrameworkPropertyMetadataOptions.AffectsRender), ValidateBackgroundSizeRatio);
		
		/// <summary>
		/// Identifies the <see cref="BackgroundType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundTypeProperty = DependencyProperty.Register("BackgroundType", typeof(RectangularBackgroundType), typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(RectangularBackgroundType.RoundedRectangleLightGradient, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Identifies the <see cref="FrameType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FrameTypeProperty = DependencyProperty.Register("FrameType", typeof(RectangularFrameType), typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(RectangularFrameType.RoundedRectangleDarkerGradient, FrameworkPropertyMetadataOptions.AffectsRender, FrameTypeProperty_Changed));
		
		/// <summary>
		/// Identifies the <see cref="GlassType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GlassTypeProperty = DependencyProperty.Register("GlassType", typeof(RectangularGlassType), typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(RectangularGlassType.None, FrameworkPropertyMetadataOptions.AffectsRender, GlassTypeProperty_Changed));
		
		/// <summary>
		/// Identifies the <see cref="RimGeometry"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RimGeometryProperty = CircularGaugeBase.RimGeometryProperty.AddOwner(typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Identifies the <see cref="RimImageSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RimImageSourceProperty = CircularGaugeBase.RimImageSourceProperty.AddOwner(typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Identifies the <see cref="RimType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RimTypeProperty = DependencyProperty.Register("RimType", typeof(RectangularRimType), typeof(RectangularGaugeBase), new FrameworkPropertyMetadata(RectangularRimType.RoundedRectangleDarkerGradient, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Initializes a new instance of the <see cref="RectangularGaugeBase"/> class.
		/// </summary>
		protected RectangularGaugeBase() {
			UpdateGlassEffect();
		}
		
		private static void FrameTypeProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RectangularGaugeBase gauge = d as RectangularGaugeBase;
			if (gauge != null)
				gauge.FrameTypeProperty_Changed();
		}
		
		private static void GlassTypeProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RectangularGaugeBase gauge = d as RectangularGaugeBase;
			if (gauge != null)
				gauge.UpdateGlassEffect();
		}
		
		private void FrameTypeProperty_Changed() {
			switch (FrameType) {
				case RectangularFrameType.RoundedRectangleLightGradient: {
					BackgroundType = RectangularBackgroundType.RoundedRectangleLightGradient;
					RimType = RectangularRimType.RoundedRectangleLightGradient;
					BackgroundSizeRatio = 0.88;
					break;
				}
				case RectangularFrameType.RoundedRectangleDarkerGradient: {
					BackgroundType = RectangularBackgroundType.RoundedRectangleLightGradient;
					RimType = RectangularRimType.RoundedRectangleDarkerGradient;
					BackgroundSizeRatio = 0.88;
					break;
				}
				case RectangularFrameType.ClippedRectangle: {
					BackgroundType = RectangularBackgroundType.ClippedRectangle;
					RimType = RectangularRimType.ClippedRectangle;
					BackgroundSizeRatio = 0.92;
					break;
				}
				case RectangularFrameType.RoundedSideThickRim: {
					BackgroundType = RectangularBackgroundType.RoundedSide;
					RimType = RectangularRimType.RoundedSideThickRim;
					BackgroundSizeRatio = 0.84;
					break;
				}
				case RectangularFrameType.RoundedRectangleThinRim: {
					BackgroundType = RectangularBackgroundType.RoundedRectangleDarkGradient;
					RimType = RectangularRimType.RoundedRectangleThinRim;
					BackgroundSizeRatio = 0.92;
					break;
				}
				case RectangularFrameType.RectangleGradient: {
					BackgroundType = RectangularBackgroundType.RoundedRectangleDarkGradient;
					RimType = RectangularRimType.RectangleGradient;
					BackgroundSizeRatio = 0.92;
					break;
				}
				case RectangularFrameType.None: {
					BackgroundType = RectangularBackgroundType.None;
					RimType = RectangularRimType.None;
					BackgroundSizeRatio = 0.90;
					break;
				}
				case RectangularFrameType.RoundedSideThinRim: {
					BackgroundType = RectangularBackgroundType.RoundedSide;
					RimType = RectangularRimType.RoundedSideThinRim;
					BackgroundSizeRatio = 0.92;
					break;
				}
			}
		}
		
		private void UpdateGlassEffect() {
			if (rectangularGlassEffect != null) {
				((IVisualParent)this).RemoveVisualChild(rectangularGlassEffect);
				((ILogicalParent)this).RemoveLogicalChild(rectangularGlassEffect);
			}
			
			rectangularGlassEffect = new RectangularGlassEffect(GlassType);

			((ILogicalParent)this).AddLogicalChild(rectangularGlassEffect);
			((IVisualParent)this).AddVisualChild(rectangularGlassEffect);
			
			GaugeElement.SetZIndex(rectangularGlassEffect, 100);
		}

		private static bool ValidateBackgroundSizeRatio(object value) {
			return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0, 1);
		}

		/// <summary>
		/// When overridden in a derived class, positions child elements and determines a size for a <see cref="FrameworkElement"/> derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>The actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			if (rectangularGlassEffect != null)
				rectangularGlassEffect.Arrange(new Rect(new Point(), finalSize));
			return base.ArrangeOverride(finalSize);
		}
		
		/// <summary>
		/// Gets or sets a custom geometry that represents the background display.
		/// </summary>
		/// <value>The geometry. The default is <c>null</c>.</value>
		public Geometry BackgroundGeometry {
			get { return (Geometry)GetValue(BackgroundGeometryProperty); }
			set { SetValue(BackgroundGeometryProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the image source that represents the background display.
		/// </summary>
		/// <value>The image source. The default is <c>null</c>.</value>
		public ImageSource BackgroundImageSource {
			get { return (ImageSource)GetValue(BackgroundImageSourceProperty); }
			set { SetValue(BackgroundImageSourceProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the ratio of the background size to the gauge size.
		/// </summary>
		/// <value>The ratio which has a value between 0 and 1. The default is <c>0.88</c>.</value>
		public double BackgroundSizeRatio {
			get { return (double)GetValue(BackgroundSizeRatioProperty); }
			set { SetValue(BackgroundSizeRatioProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the background style for the gauge.
		/// </summary>
		/// <value>A <see cref="RectangularBackgroundType"/> value. The default is <see cref="RectangularBackgroundType.RoundedRectangleLightGradient"/>.</value>
		public RectangularBackgroundType BackgroundType {
			get { return (RectangularBackgroundType)GetValue(BackgroundTypeProperty); }
			set { SetValue(BackgroundTypeProperty, value); }
		}
		
		/// <summary>
		/// Gets the angle, in degrees, of the gradients used to render the frame.
		/// </summary>
		/// <value>An angle value in degrees. The default is <c>0</c>.</value>
		protected virtual double FrameAngle {
			get { return 0; }
		}
		
		/// <summary>
		/// Gets or sets the frame style for the gauge.
		/// </summary>
		/// <value>A <see cref="RectangularFrameType"/> value. The default is <see cref="RectangularFrameType.RoundedRectangleDarkerGradient"/>.</value>
		public RectangularFrameType FrameType {
			get { return (RectangularFrameType)GetValue(FrameTypeProperty); }
			set { SetValue(FrameTypeProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the glass style for the gauge.
		/// </summary>
		/// <value>A <see cref="RectangularGlassType"/> value. The default is <see cref="RectangularGlassType.None"/>.</value>
		public RectangularGlassType GlassType {
			get { return (RectangularGlassType)GetValue(GlassTypeProperty); }
			set { SetValue(GlassTypeProperty, value); }
		}

		/// <summary>
		/// Gets an enumerator to the logical children of the element.
		/// </summary>
		/// <value>An enumerator to the logical children of the element.</value>
		protected override IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, rectangularGlassEffect); }
		}

		/// <summary>
		/// Implements layout behavior for the measure pass of layout. Classes derived from <see cref="FrameworkElement"/> use this method to define their measurement layout behaviors.
		/// </summary>
		/// <param name="availableSize">The available size that parent can give to the child. May be infinity (when a parent is requested to measure its size to be sized to fit the content).</param>
		/// <returns>The size that this element determines it needs during layout, based on its calculations of child element sizes.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			if (rectangularGlassEffect != null)
				rectangularGlassEffect.Measure(availableSize);
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Called when the gauge background display requires rendering.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			// Visual layers are in order from background to foreground:
			//  1. RenderFrameRim
			//  2. RenderFrameBackground
			
			// First render the frame rim
			RenderFrameRim(drawingContext);
			
			// Then render the frame background
			RenderFrameBackground(drawingContext);
			
			base.OnRender(drawingContext);
		}

		/// <summary>
		/// Renders the background display for the frame.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected virtual void RenderFrameBackground(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");
			
			if (BackgroundType == RectangularBackgroundType.None)
				return;
			
			Rect realRect = new Rect(new Point(), new Size(ActualWidth, ActualHeight));
			double kornerRadiusRatio = Math.Max(Math.Min(ActualWidth, ActualHeight) * 0.2, 2);
			double offsetRatio = -Math.Min(ActualWidth, ActualHeight) * (1 - BackgroundSizeRatio) * 0.5;// For example backgroundSizeRatio = 0.9 -> offsetRatio = -0.05 times the smaller side
			bool isDynamicEffectEnabled = false;
			Color refColor = Colors.Transparent;
			SolidColorBrush refColorSolidBrush = Background as SolidColorBrush;
			if (refColorSolidBrush != null) {
				isDynamicEffectEnabled = IsBackgroundEffectEnabled;
				refColor = refColorSolidBrush.Color;
			}
			
			double frameAngle = FrameAngle;
			RectangularBackgroundType currentBackgroundType = BackgroundType;
			switch (currentBackgroundType) {
				case RectangularBackgroundType.ClippedRectangle: {
					// Add a small rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					realRect.Inflate(offsetRatio, offsetRatio);
					Geometry clippedRectangle1 = PathGeometryExtension.FromRounded8Rect(new Rounded8Rect(realRect, radiusX, radiusX, true));
					
					// Add gradient light to a part of geometry
					if (isDynamicEffectEnabled) {
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), ColorHelper.Colorize(refColor, 4), frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(ColorHelper.Colorize(refColor, 4), 0.85));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, clippedRectangle1);
					}
					else
						drawingContext.DrawGeometry(Background, null, clippedRectangle1);
					break;
				}
				case RectangularBackgroundType.RoundedSide: {
					// Add a small rectangle to the first group
					realRect.Inflate(offsetRatio, offsetRatio);
					double minSideRectangle3 = Math.Min(realRect.Height, realRect.Width) / 2d;
					Geometry roundedSideRectangle3 = new RectangleGeometry(realRect, minSideRectangle3, minSideRectangle3);
					
					// Add gradient light to a part of geometry
					if (isDynamicEffectEnabled) {
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), ColorHelper.Colorize(refColor, 4), frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(ColorHelper.Colorize(refColor, 4), 0.7));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, roundedSideRectangle3);
					}
					else
						drawingContext.DrawGeometry(Background, null, roundedSideRectangle3);
					break;
				}
				case RectangularBackgroundType.RoundedRectangleLightGradient: {
					// Add a rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					realRect.Inflate(offsetRatio, offsetRatio);
					Geometry roundedRectangle1 = new RectangleGeometry(realRect, radiusX, radiusX);

					// Add gradient light to a part of geometry
					if (isDynamicEffectEnabled) {
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.5));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, roundedRectangle1);
					}
					else
						drawingContext.DrawGeometry(Background, null, roundedRectangle1);
					break;
				}
				case RectangularBackgroundType.RoundedRectangleDarkGradient: {
					// Add a rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					realRect.Inflate(offsetRatio, offsetRatio);
					Geometry roundedRectangle2 = new RectangleGeometry(realRect, radiusX, radiusX);

					// Add gradient light to a part of geometry
					if (isDynamicEffectEnabled) {
						LinearGradientBrush linearGradient2 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), ColorHelper.Colorize(refColor, 4), frameAngle);
						linearGradient2.GradientStops.Add(new GradientStop(ColorHelper.Colorize(refColor, 4), 0.7));
						if (linearGradient2.CanFreeze)
							linearGradient2.Freeze();
						drawingContext.DrawGeometry(linearGradient2, null, roundedRectangle2);
					}
					else
						drawingContext.DrawGeometry(Background, null, roundedRectangle2);
					break;
				}
				case RectangularBackgroundType.CustomBackgroundGeometry: {
					Geometry backgroundGeometry = BackgroundGeometry;
					
					// Display the background geometry
					if (backgroundGeometry != null) {
						Rect backgroundGeometryActualSizeAndPosition = backgroundGeometry.Bounds;
						Point geometryCenter = new Point(realRect.Left + realRect.Width / 2d, realRect.Top + realRect.Height / 2d);
						
						// Computes the center point offset between custom geometry and gauge geometry.
						double mBackgroundGeometryOffsetX = geometryCenter.X - (backgroundGeometryActualSizeAndPosition.Left + backgroundGeometryActualSizeAndPosition.Width / 2d);
						double mBackgroundGeometryOffsetY = geometryCenter.Y - (backgroundGeometryActualSizeAndPosition.Top + backgroundGeometryActualSizeAndPosition.Height / 2d);
						
						// Computes the ratio of current geometry size to custom geometry size.(user scale)
						double mBackgroundGeometryScaleX = realRect.Width * BackgroundSizeRatio / backgroundGeometryActualSizeAndPosition.Width;
						double mBackgroundGeometryScaleY = realRect.Height * BackgroundSizeRatio / backgroundGeometryActualSizeAndPosition.Height;
						
						// Geometry offset and scale around the gauge center.
						TransformGroup diskGeometryActualSizeAndTransformGroup = new TransformGroup();
						diskGeometryActualSizeAndTransformGroup.Children.Add(new TranslateTransform(mBackgroundGeometryOffsetX, mBackgroundGeometryOffsetY));
						diskGeometryActualSizeAndTransformGroup.Children.Add(new ScaleTransform(mBackgroundGeometryScaleX, mBackgroundGeometryScaleY, geometryCenter.X, geometryCenter.Y));
						drawingContext.PushTransform(diskGeometryActualSizeAndTransformGroup);
						
						Brush customBackgroundBrush;
						if (isDynamicEffectEnabled) {
							customBackgroundBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(refColor, 0), ColorHelper.Desaturate(refColor, 4), LinearGradientType.BackwardDiagonal);
							if (customBackgroundBrush.CanFreeze)
								customBackgroundBrush.Freeze();
						}
						else
							customBackgroundBrush = Background;
						try {
							drawingContext.DrawGeometry(customBackgroundBrush, null, backgroundGeometry);
						}
						finally {
							drawingContext.Pop();
						}
					}
					break;
				}
				case RectangularBackgroundType.CustomBackgroundImage: {
					if (BackgroundImageSource == null)
						break;

					Point mDiskCenter = new Point(ActualWidth / 2, ActualHeight / 2);
					ImageDrawing drawing = new ImageDrawing(this.BackgroundImageSource, new Rect(mDiskCenter.X - (ActualWidth * BackgroundSizeRatio / 2d), mDiskCenter.Y - (ActualHeight * BackgroundSizeRatio / 2d), ActualWidth * BackgroundSizeRatio, ActualHeight * BackgroundSizeRatio));
					drawingContext.DrawDrawing(drawing);
					break;
				}
				case RectangularBackgroundType.None:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Renders the rim display for the frame.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected virtual void RenderFrameRim(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");
			
			if (RimType == RectangularRimType.None)
				return;
			
			Rect realRect = new Rect(new Point(), new Size(ActualWidth, ActualHeight));
			double kornerRadiusRatio = Math.Max(Math.Min(ActualWidth, ActualHeight) * 0.2, 2);
			bool isDynamicEffectEnabled = false;
			Color refColor = Colors.Transparent;
			SolidColorBrush refColorSolidBrush = RimBrush as SolidColorBrush;
			if (refColorSolidBrush != null) {
				isDynamicEffectEnabled = IsRimEffectEnabled;
				refColor = refColorSolidBrush.Color;
			}
			
			double frameAngle = FrameAngle;
			RectangularRimType currentRimType = RimType;
			switch (currentRimType) {
				case RectangularRimType.ClippedRectangle: {
					double radiusX = kornerRadiusRatio * 0.4;
					Geometry clippedRectangle1 = PathGeometryExtension.FromRounded8Rect(new Rounded8Rect(realRect, radiusX, radiusX, true));
					drawingContext.DrawGeometry(RimBrush, null, clippedRectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.1, -kornerRadiusRatio * 0.1);
						Geometry clippedRectangle2 = PathGeometryExtension.FromRounded8Rect(new Rounded8Rect(realRect, radiusX, radiusX, true));
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.7));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, clippedRectangle2);
					}
					break;
				}
				case RectangularRimType.RoundedSideThickRim: {
					// Add a large rectangle to the first group
					double minSideRectangle1 = Math.Min(realRect.Height, realRect.Width) / 2d;
					Geometry roundedSideRectangle1 = new RectangleGeometry(realRect, minSideRectangle1, minSideRectangle1);
					drawingContext.DrawGeometry(RimBrush, null, roundedSideRectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.4, -kornerRadiusRatio * 0.4);
						double minSideRectangle2 = Math.Min(realRect.Height, realRect.Width) / 2d;
						Geometry roundedSideRectangle2 = new RectangleGeometry(realRect, minSideRectangle2, minSideRectangle2);
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.5));
						drawingContext.DrawGeometry(linearGradient1, null, roundedSideRectangle2);
					}
					break;
				}
				case RectangularRimType.RoundedSideThinRim: {
					// Add a large rectangle to the first group
					double minSideRectangle1 = Math.Min(realRect.Height, realRect.Width) / 2d;
					Geometry roundedSideRectangle1 = new RectangleGeometry(realRect, minSideRectangle1, minSideRectangle1);
					drawingContext.DrawGeometry(RimBrush, null, roundedSideRectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.2, -kornerRadiusRatio * 0.2);
						double minSideRectangle2 = Math.Min(realRect.Height, realRect.Width) / 2d;
						Geometry roundedSideRectangle2 = new RectangleGeometry(realRect, minSideRectangle2, minSideRectangle2);
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.7));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, roundedSideRectangle2);
					}
					break;
				}
				case RectangularRimType.RoundedRectangleLightGradient: {
					// Add a large rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					Geometry roundedRectangle1 = new RectangleGeometry(realRect, radiusX, radiusX);
					drawingContext.DrawGeometry(RimBrush, null, roundedRectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.1, -kornerRadiusRatio * 0.1);
						Geometry roundedRectangle2 = new RectangleGeometry(realRect, radiusX, radiusX);
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.3));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, roundedRectangle2);
					}
					break;
				}
				case RectangularRimType.RoundedRectangleDarkerGradient: {
					// Add a large rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					Geometry roundedRectangle1 = new RectangleGeometry(realRect, radiusX, radiusX);
					drawingContext.DrawGeometry(RimBrush, null, roundedRectangle1);
					
					// Add darker gradient to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.1, -kornerRadiusRatio * 0.1);
						Geometry roundedRectangle2 = new RectangleGeometry(realRect, radiusX, radiusX);
						Brush darkerBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Desaturate(refColor, 0), ColorHelper.Desaturate(refColor, 2), LinearGradientType.Vertical);
						if (darkerBrush.CanFreeze)
							darkerBrush.Freeze();
						drawingContext.DrawGeometry(darkerBrush, null, roundedRectangle2);
					}
					break;
				}
				case RectangularRimType.RoundedRectangleThinRim: {
					// Add a large rectangle to the first group
					double radiusX = kornerRadiusRatio * 0.4;
					Geometry roundedRectangle1 = new RectangleGeometry(realRect, radiusX, radiusX);
					drawingContext.DrawGeometry(RimBrush, null, roundedRectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.1, -kornerRadiusRatio * 0.1);
						Geometry roundedRectangle2 = new RectangleGeometry(realRect, radiusX, radiusX);
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.7));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, roundedRectangle2);
					}
					break;
				}
				case RectangularRimType.RectangleGradient: {
					// Add a large rectangle to the first group
					Geometry rectangle1 = new RectangleGeometry(realRect);
					drawingContext.DrawGeometry(RimBrush, null, rectangle1);
					
					// Add gradient light to an inner geometry
					if (isDynamicEffectEnabled) {
						realRect.Inflate(-kornerRadiusRatio * 0.1, -kornerRadiusRatio * 0.1);
						Geometry rectangle2 = new RectangleGeometry(realRect);
						LinearGradientBrush linearGradient1 = new LinearGradientBrush(ColorHelper.Desaturate(refColor, 7), refColor, frameAngle);
						linearGradient1.GradientStops.Add(new GradientStop(refColor, 0.7));
						if (linearGradient1.CanFreeze)
							linearGradient1.Freeze();
						drawingContext.DrawGeometry(linearGradient1, null, rectangle2);
					}
					break;
				}
				case RectangularRimType.CustomRimGeometry: {
					Geometry rimGeometry = RimGeometry;
					
					if (rimGeometry != null) {
						// Computes the actual size of rim geometry from its bounds.
						Rect rimGeometryActualSizeAndPosition = rimGeometry.Bounds;
						
						// Find the center point of the gauge frame
						Point geometryCenter = new Point(realRect.Left + realRect.Width / 2d, realRect.Top + realRect.Height / 2d);
						
						// Computes the center point offset between custom geometry and gauge geometry.
						double mEdgeGeometryOffsetX = geometryCenter.X - (rimGeometryActualSizeAndPosition.Left + rimGeometryActualSizeAndPosition.Width / 2d);
						double mEdgeGeometryOffsetY = geometryCenter.Y - (rimGeometryActualSizeAndPosition.Top + rimGeometryActualSizeAndPosition.Height / 2d);
						
						// Computes the ratio of current geometry size to custom geometry size.(user scale)
						double mEdgeGeometryScaleX = realRect.Width / rimGeometryActualSizeAndPosition.Width;
						double mEdgeGeometryScaleY = realRect.Height / rimGeometryActualSizeAndPosition.Height;
						
						// Geometry offset and scale around the gauge center.
						TransformGroup edgeGeometryActualSizeAndTransformGroup = new TransformGroup();
						edgeGeometryActualSizeAndTransformGroup.Children.Add(new TranslateTransform(mEdgeGeometryOffsetX, mEdgeGeometryOffsetY));
						edgeGeometryActualSizeAndTransformGroup.Children.Add(new ScaleTransform(mEdgeGeometryScaleX, mEdgeGeometryScaleY, geometryCenter.X, geometryCenter.Y));
						drawingContext.PushTransform(edgeGeometryActualSizeAndTransformGroup);
						
						Brush customEdgeBrush;
						if (isDynamicEffectEnabled) {
							customEdgeBrush = LinearGradientBrushExtension.CreateBrush(ColorHelper.Colorize(refColor, 0), ColorHelper.Desaturate(refColor, 4), LinearGradientType.ForwardDiagonal);
							if (customEdgeBrush.CanFreeze)
								customEdgeBrush.Freeze();
						}
						else
							customEdgeBrush = RimBrush;
						try {
							drawingContext.DrawGeometry(customEdgeBrush, null, rimGeometry);
						}
						finally {
							drawingContext.Pop();
						}
					}
					break;
				}
				case RectangularRimType.CustomRimImage: {
					if (RimImageSource == null)
						break;
					
					Point mDiskCenter = new Point(ActualWidth / 2, ActualHeight / 2);
					ImageDrawing drawing = new ImageDrawing(this.RimImageSource, new Rect(mDiskCenter.X - (ActualWidth / 2), mDiskCenter.Y - (ActualHeight / 2), ActualWidth, ActualHeight));
					drawingContext.DrawDrawing(drawing);
					break;
				}
				case RectangularRimType.None:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets or sets a custom geometry that represents the rim display.
		/// </summary>
		/// <value>A <see cref="Geometry"/>.</value>
		public Geometry RimGeometry {
			get { return (Geometry)GetValue(RimGeometryProperty); }
			set { SetValue(RimGeometryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source that represents the rim display.
		/// </summary>
		/// <value>The image source. The default is <c>null</c>.</value>
		public ImageSource RimImageSource {
			get { return (ImageSource)GetValue(RimImageSourceProperty); }
			set { SetValue(RimImageSourceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the rim style for the gauge.
		/// </summary>
		/// <value>A <see cref="RectangularRimType"/> value. The default is <see cref="RectangularRimType.RoundedRectangleDarkerGradient"/>.</value>
		public RectangularRimType RimType {
			get { return (RectangularRimType)GetValue(RimTypeProperty); }
			set { SetValue(RimTypeProperty, value); }
		}
		
	}
}
