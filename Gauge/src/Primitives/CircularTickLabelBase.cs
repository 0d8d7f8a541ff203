using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	/// <summary>
	/// Represents a tick base that has a text label.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class CircularTickLabelBase : CircularTickBase
	{
		// Dependency properties
		/// <summary>
		/// Identifies the <c>FontFamily</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontFamilyProperty = TextBlock.FontFamilyProperty.AddOwner(
			typeof(CircularTickLabelBase));

		/// <summary>
		/// Identifies the <c>FontSize</c> attached dependency property.
		/// </summary>
		public static readonly DependencyProperty FontSizeProperty = DependencyProperty.RegisterAttached(
			"FontSize",
			typeof(Unit),
			typeof(CircularTickLabelBase),
			new FrameworkPropertyMetadata(Unit.Pixel(SystemFonts.MessageFontSize), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits),
			new ValidateValueCallback(Unit.ValidateIsPositive)
		);

		/// <summary>
		/// Identifies the <c>FontStyle</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontStyleProperty = TextBlock.FontStyleProperty.AddOwner(
			typeof(CircularTickLabelBase));

		/// <summary>
		/// Identifies the <c>FontWeight</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontWeightProperty = TextBlock.FontWeightProperty.AddOwner(
			typeof(CircularTickLabelBase));

		/// <summary>
		/// Identifies the <c>Foreground</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty ForegroundProperty = TextBlock.ForegroundProperty.AddOwner(
			typeof(CircularTickLabelBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <c>RoundMode</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty RoundModeProperty = DependencyProperty.Register(
			"RoundMode",
			typeof(RoundMode),
			typeof(CircularTickLabelBase),
			new FrameworkPropertyMetadata(RoundMode.AlwaysWhole, FrameworkPropertyMetadataOptions.AffectsRender)
		);

		/// <summary>
		/// Identifies the <c>TextFormat</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextFormatProperty = DependencyProperty.Register(
			"TextFormat",
			typeof(string),
			typeof(CircularTickLabelBase),
			new FrameworkPropertyMetadata("{0}", FrameworkPropertyMetadataOptions.AffectsRender),
			new ValidateValueCallback(ValidateTextFormat)
		);

		/// <summary>
		/// Identifies the <c>TextOrientation</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextOrientationProperty = DependencyProperty.Register(
			"TextOrientation",
			typeof(TextOrientation),
			typeof(CircularTickLabelBase),
			new FrameworkPropertyMetadata(TextOrientation.Normal, FrameworkPropertyMetadataOptions.AffectsRender)
		);

		/// <summary>
		/// Gets or sets the font family to use on text within this element.
		/// </summary>
		/// <value>The value to use for the <see cref="Control.FontFamily"/> property. The default is the value of <see cref="SystemFonts.MessageFontFamily"/>.</value>
		public FontFamily FontFamily {
			get { return (FontFamily)GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		/// <summary>
		/// Gets or sets the font size to use on text within this element.
		/// </summary>
		/// <value>
		/// The value to use for the <see cref="Control.FontSize"/> property. The default is the value of
		/// <see cref="SystemFonts.MessageFontSize"/> in pixels. The minimum value is <c>0.0</c> device-independent units.
		/// </value>
		public Unit FontSize {
			get { return (Unit)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the font style to use on text within this element.
		/// </summary>
		/// <value>The value to use for the <see cref="Control.FontStyle"/> property. The default is the value of <see cref="SystemFonts.MessageFontStyle"/>.</value>
		public FontStyle FontStyle {
			get { return (FontStyle)GetValue(FontStyleProperty); }
			set { SetValue(FontStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the font weight to use on text within this element.
		/// </summary>
		/// <value>The value to use for the <see cref="Control.FontWeight"/> property. The default is the value of <see cref="SystemFonts.MessageFontWeight"/>.</value>
		public FontWeight FontWeight {
			get { return (FontWeight)GetValue(FontWeightProperty); }
			set { SetValue(FontWeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the foreground brush to use on text within this element.
		/// </summary>
		/// <value>The value to use for the <see cref="Control.Foreground"/> property. The default is <see cref="Brushes.WhiteSmoke"/>.</value>
		public Brush Foreground {
			get { return (Brush)GetValue(ForegroundProperty); }
			set { SetValue(ForegroundProperty, value); }
		}

		/// <summary>
		/// Returns the text for the given value.
		/// </summary>
		/// <param name="value">The value whose text should be returned.</param>
		/// <returns>The text for the given value.</returns>
		protected virtual string GetValueText(double value) {
			value = DoubleHelper.Round(RoundMode, value);
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, TextFormat, value);
		}

		/// <summary>
		/// Returns a value indicating whether the specified value is a valid text format.
		/// </summary>
		/// <param name="value">The value to check for validity.</param>
		/// <returns>
		/// <c>true</c> if the specified value is a valid text format; otherwise, <c>false</c>.
		/// </returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
		private static bool ValidateTextFormat(object value) {

			string stringValue = value as String;
			if (null == stringValue)
				return false;

			try {
				// Attempt to use the format
				String.Format(System.Globalization.CultureInfo.CurrentCulture, stringValue, 0d);
			}
			catch (FormatException) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// When overridden in a derived class, returns a set of values to use for the base.
		/// </summary>
		/// <returns>A set of values to use for the base.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		protected abstract DoubleCollection GetValues();

		/// <summary>
		/// Renders the base ticks.
		/// </summary>
		/// <param name="drawingContext">The drawing context.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void OnRender(DrawingContext drawingContext) {

			if (null == drawingContext)
				throw new ArgumentNullException("drawingContext");

			// Initialize shared render variables
			Point center = new Point(ActualWidth / 2, ActualHeight / 2);

			FontFamily fontFamily = this.FontFamily;
			double fontSize = FontSize.GetPixels(this.Radius);
			FontStyle fontStyle = this.FontStyle;
			FontWeight fontWeight = this.FontWeight;
			Brush foreground = this.Foreground;
			TextOrientation textOrientation = this.TextOrientation;

			// Nothing is drawn without a positive font size
			if (fontSize <= 0d)
				return;

			DoubleCollection values = GetValues();
			if (null != values) {

				Pen pen = null;
				if ((null != BorderBrush) && (0d != BorderWidth)) {
					pen = new Pen();
					pen.Brush = BorderBrush;
					pen.DashStyle = BorderDashStyle;
					pen.Thickness = BorderWidth;
				}

				foreach (double value in values) {

					// Get the text for the value
					string text = GetValueText(value);
					if (!String.IsNullOrEmpty(text)) {

						// Create the formatted text
						Typeface typeface = new Typeface(fontFamily, fontStyle, fontWeight, FontStretches.Normal);
						FormattedText formattedText = new FormattedText(text, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection, typeface, fontSize, foreground);

						// Calculate the ideal text bounds
						Rect textBounds = Rect.Empty;

						double scaleOffset = ScaleOffset.GetPixels(this.Radius);
						ScalePlacement placement = this.ScalePlacement;
						switch (placement) {
							case ScalePlacement.Inside:
								// Position on the inside, only horizontal for now
								textBounds = new Rect(
									center.X + Radius - ScaleBarExtent - formattedText.Width / 2 - scaleOffset,
									center.Y - formattedText.Height / 2,
									formattedText.Width,
									formattedText.Height
								);
								break;
							case ScalePlacement.Outside:
								// Position on the outside, only horizontal for now
								textBounds = new Rect(
									center.X + Radius - formattedText.Width / 2 + scaleOffset,
									center.Y - formattedText.Height / 2,
									formattedText.Width,
									formattedText.Height
								);
								break;
							case ScalePlacement.Overlay:
								// Position on the scale bar, only horizontal for now
								textBounds = new Rect(
									center.X + Radius - ScaleBarExtent / 2 - formattedText.Width / 2 + scaleOffset,
									center.Y - formattedText.Height / 2,
									formattedText.Width,
									formattedText.Height
								);
								break;
						}

						// Draw the text
						Point textCenter = new Point(textBounds.Left + textBounds.Width / 2, textBounds.Top + textBounds.Height / 2);
						double angle = CalculateAngle(value);

						drawingContext.PushTransform(new System.Windows.Media.RotateTransform(angle, center.X, center.Y));

						try {
							double xOffset = 0;
							double yOffset = 0;
							double rotationAngle = Angle;
							switch (textOrientation) {
								case TextOrientation.Normal:
									rotationAngle -= angle;
									if (ScalePlacement.Overlay != this.ScalePlacement) {
										Point pt = AlgorithmHelper.GetPointOnCircle(default(Point), 1, rotationAngle);
										xOffset = (Math.Abs(pt.X) * textBounds.Width / 2) + (Math.Abs(pt.Y) * textBounds.Height / 2);
										if (ScalePlacement.Inside == this.ScalePlacement)
											xOffset *= -1;
									}
									break;

								case TextOrientation.Rotated:
									rotationAngle += 90;
									switch (this.ScalePlacement) {
										case ScalePlacement.Inside:
											xOffset = textBounds.Height / -2;
											break;
										case ScalePlacement.Outside:
											xOffset = textBounds.Height / 2;
											break;
									}
									break;

								case TextOrientation.RotatedAdjusted:
									rotationAngle += 90;

									// Keep the text readable on the lower half
									if ((angle > 0) && (angle < 180))
										rotationAngle += 180;

									switch (this.ScalePlacement) {
										case ScalePlacement.Inside:
											xOffset = textBounds.Height / -2;
											break;
										case ScalePlacement.Outside:
											xOffset = textBounds.Height / 2;
											break;
									}
									break;
							}

							// Build the transform that rotates and positions the text
							TransformGroup transformGroup = new TransformGroup();
							if (0d != rotationAngle)
								transformGroup.Children.Add(new System.Windows.Media.RotateTransform(rotationAngle, textCenter.X, textCenter.Y));
							if ((0d != xOffset) || (0d != yOffset))
								transformGroup.Children.Add(new TranslateTransform(xOffset, yOffset));

							drawingContext.PushTransform(transformGroup);

							try {
								MatrixTransform mt = null;
								if (FlowDirection == FlowDirection.RightToLeft) {
									mt = new MatrixTransform(-1, 0, 0, 1, textCenter.X * 2, 0);
								}

								Point topLeft;
								if (FlowDirection == FlowDirection.RightToLeft) {
									topLeft = textBounds.TopRight;
								}
								else {
									topLeft = textBounds.TopLeft;
								}
								Geometry geometry = formattedText.BuildGeometry(topLeft);

								if (HasDropShadow)
									ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, angle + rotationAngle, mt);

								if (null != mt)
									drawingContext.PushTransform(mt);

								try {
									drawingContext.DrawGeometry(foreground, pen, geometry);
								}
								finally {
									if (null != mt) {
										drawingContext.Pop();
									}
								}
							}
							finally {
								drawingContext.Pop();
							}
						}
						finally {
							drawingContext.Pop();
						}
					}
				}
			}

			// Call the base class
			base.OnRender(drawingContext);
		}

		/// <summary>
		/// Gets or sets the rounding mode for text values.
		/// </summary>
		/// <value>The value to use for the <see cref="RoundMode"/> property. The default is <see cref="RoundMode.AlwaysWhole"/>.</value>
		public RoundMode RoundMode {
			get { return (RoundMode)GetValue(RoundModeProperty); }
			set { SetValue(RoundModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text's format.
		/// </summary>
		/// <value>
		/// The value to use for the <see cref="TextFormat"/> property. The default is <c>"{0}"</c>.
		/// </value>
		public string TextFormat {
			get { return (string)GetValue(TextFormatProperty); }
			set { SetValue(TextFormatProperty, value); }
		}

		/// <summary>
		/// Gets or sets the orientation of the text.
		/// </summary>
		/// <value>The value to use for the <see cref="TextOrientation"/> property. The default is <see cref="TextOrientation.Normal"/>.</value>
		public TextOrientation TextOrientation {
			get { return (TextOrientation)GetValue(TextOrientationProperty); }
			set { SetValue(TextOrientationProperty, value); }
		}
	}
}
