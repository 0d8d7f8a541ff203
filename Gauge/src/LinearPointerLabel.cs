using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.Gauge {

	/// <summary>
	/// Represents a linear gauge label that points to a specific value on a scale.
	/// </summary>
	[DesignTimeVisible(false)]
	public class LinearPointerLabel : LinearPointerBase {

		/// <summary>
		/// Identifies the <see cref="Angle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(LinearPointerLabel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="FontFamily"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontFamilyProperty = TextBlock.FontFamilyProperty.AddOwner(typeof(LinearPointerLabel));

		/// <summary>
		/// Identifies the <see cref="FontSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontSizeProperty = DependencyProperty.RegisterAttached(
			"FontSize",
			typeof(Unit),
			typeof(LinearPointerLabel),
			new FrameworkPropertyMetadata(
				Unit.Pixel(SystemFonts.MessageFontSize),
				FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits
			),
			Unit.ValidateIsPositive
		);

		/// <summary>
		/// Identifies the <see cref="FontStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontStyleProperty = TextBlock.FontStyleProperty.AddOwner(typeof(LinearPointerLabel));

		/// <summary>
		/// Identifies the <see cref="FontWeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FontWeightProperty = TextBlock.FontWeightProperty.AddOwner(typeof(LinearPointerLabel));

		/// <summary>
		/// Identifies the <see cref="Foreground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ForegroundProperty = TextBlock.ForegroundProperty.AddOwner(typeof(LinearPointerLabel), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="RoundMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RoundModeProperty = DependencyProperty.Register("RoundMode", typeof(RoundMode), typeof(LinearPointerLabel), new FrameworkPropertyMetadata(RoundMode.DirectionalAsymmetricTwoPlace, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="TextFormat"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextFormatProperty = DependencyProperty.Register("TextFormat", typeof(string), typeof(LinearPointerLabel), new FrameworkPropertyMetadata("{0:0.0}", FrameworkPropertyMetadataOptions.AffectsRender), IsValidTextFormat);

		/// <summary>
		/// Identifies the <see cref="Text"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TextProperty = TextBlock.TextProperty.AddOwner(typeof(LinearPointerLabel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Returns if the specified object is a format.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns><c>true</c> if the specified object is a format; otherwise, <c>false</c>.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
		private static bool IsValidTextFormat(object value) {
			string format = value as string;
			if (format == null)
				return false;
			try {
				string.Format(CultureInfo.CurrentCulture, format, 0.0);
			}
			catch (FormatException) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets or sets the rotation angle of the label.
		/// </summary>
		public double Angle {
			get => (double)GetValue(AngleProperty);
			set => SetValue(AngleProperty, value);
		}

		/// <summary>
		/// Gets or sets the font family of the label.
		/// </summary>
		public FontFamily FontFamily {
			get => (FontFamily)GetValue(FontFamilyProperty);
			set => SetValue(FontFamilyProperty, value);
		}

		/// <summary>
		/// Gets or sets the font size of the label.
		/// </summary>
		public Unit FontSize {
			get => (Unit) GetValue(FontSizeProperty);
			set => SetValue(FontSizeProperty, value);
		}

		/// <summary>
		/// Gets or sets the font style of the label.
		/// </summary>
		public FontStyle FontStyle {
			get => (FontStyle)GetValue(FontStyleProperty);
			set => SetValue(FontStyleProperty, value);
		}

		/// <summary>
		/// Gets or sets the font weight of the label.
		/// </summary>
		public FontWeight FontWeight {
			get => (FontWeight)GetValue(FontWeightProperty);
			set => SetValue(FontWeightProperty, value);
		}

		/// <summary>
		/// Gets or sets the brush used to fill the label text.
		/// </summary>
		public Brush Foreground {
			get => (Brush)GetValue(ForegroundProperty);
			set => SetValue(ForegroundProperty, value);
		}

		/// <summary>
		/// Gets or sets the mode used to round the value before it is formatted.
		/// </summary>
		public RoundMode RoundMode {
			get => (RoundMode)GetValue(RoundModeProperty);
			set => SetValue(RoundModeProperty, value);
		}

		/// <summary>
		/// Gets or sets the text of the label, which replaces the formatted value when set.
		/// </summary>
		[Localizability(LocalizationCategory.Title)]
		public string Text {
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		/// <summary>
		/// Gets or sets the format used to build the value text.
		/// </summary>
		public string TextFormat {
			get => (string)GetValue(TextFormatProperty);
			set => SetValue(TextFormatProperty, value);
		}

		/// <summary>
		/// Gets the value text for the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The value text.</returns>
		protected virtual string GetValueText(double value) {
			value = DoubleHelper.Round(RoundMode, value);
			return string.Format(CultureInfo.CurrentCulture, TextFormat, value);
		}

		/// <inheritdoc />
		protected override void OnRender(DrawingContext drawingContext) {
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			// Retrieve information about the text
			var text = Text;
			if (text == null)
				text = GetValueText(DisplayValue);
			if (string.IsNullOrEmpty(text)) {
				base.OnRender(drawingContext);
				return;
			}

			// Retrieve information about the label
			var labelCenter = new Point(ActualWidth / 2, ActualHeight / 2);
			var angle = Angle;
			var familyName = FontFamily;
			var labelFontSize = FontSize.GetPixels(Orientation == Orientation.Horizontal ? ActualHeight : ActualWidth);
			double valueExtent = ValueExtent;
			var stretch = FontStretches.Normal;
			var style = FontStyle;
			var weight = FontWeight;
			var brush = Foreground;
			if (labelFontSize <= 0)
				return;

			// Retrieve the pen for the border
			Pen pen = null;
			if ((BorderBrush != null) && (BorderWidth != 0)) {
				pen = new Pen();
				pen.Brush = BorderBrush;
				pen.DashStyle = BorderDashStyle;
				pen.Thickness = BorderWidth;
			}

			// Calculate the text offset
			var scalePlacement = ScalePlacement;
			double textOffset = ScaleOffset.GetPixels(Orientation == Orientation.Vertical ? ActualWidth : ActualHeight);
			double scaleBarExtent = ScaleBarExtent;

			// Measure the text
			var typeface = new Typeface(familyName, style, weight, stretch);
			var formattedText = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection, typeface, labelFontSize, brush);

			// Calculate text rect
			double textWidth = formattedText.Width;
			double textHeight = formattedText.Height;
			var textRect = Rect.Empty;
			if (Orientation == Orientation.Horizontal) {
				double textLeft = labelCenter.X - scaleBarExtent / 2 - textWidth / 2;
				switch (scalePlacement) {
					case ScalePlacement.Inside:
						textRect = new Rect(textLeft, labelCenter.Y + ScaleBarAscent / 2 + textOffset, textWidth, textHeight);
						break;
					case ScalePlacement.Outside:
						textRect = new Rect(textLeft, labelCenter.Y - ScaleBarAscent / 2 - textHeight - textOffset, textWidth, textHeight);
						break;
					case ScalePlacement.Overlay:
						textRect = new Rect(textLeft, labelCenter.Y - textHeight / 2 - textOffset, textWidth, textHeight);
						break;
				}
			} else {
				double textTop = labelCenter.Y + scaleBarExtent / 2 - textHeight / 2;
				switch (scalePlacement) {
					case ScalePlacement.Inside:
						textRect = new Rect(labelCenter.X - ScaleBarAscent / 2 - textWidth - textOffset, textTop, textWidth, textHeight);
						break;
					case ScalePlacement.Outside:
						textRect = new Rect(labelCenter.X + ScaleBarAscent / 2 + textOffset, textTop, textWidth, textHeight);
						break;
					case ScalePlacement.Overlay:
						textRect = new Rect(labelCenter.X - textWidth / 2 + textOffset, textTop, textWidth, textHeight);
						break;
				}
			}

			// Move the context to the value position
			var textCenter = new Point(textRect.Left + (textRect.Width / 2.0), textRect.Top + (textRect.Height / 2.0));
			if (Orientation == Orientation.Horizontal)
				drawingContext.PushTransform(new TranslateTransform(valueExtent, 0));
			else
				drawingContext.PushTransform(new TranslateTransform(0, -valueExtent));
			try {
				// Rotate the context
				drawingContext.PushTransform(new RotateTransform(angle, textCenter.X, textCenter.Y));
				try {
					// Mirror if necessary
					var transform = (FlowDirection == FlowDirection.RightToLeft ? new MatrixTransform(-1, 0, 0, 1, textCenter.X * 2, 0) : null);

					// Calculate geometry
					var textGeometry = formattedText.BuildGeometry(FlowDirection == FlowDirection.LeftToRight ? textRect.TopLeft : textRect.TopRight);

					// Draw shadow if necessary
					if (HasDropShadow) {
						var shadowDepth = 2;
						ShadowHelper.DrawShadow(drawingContext, textGeometry, shadowDepth, shadowDepth, angle, transform);
					}

					if (transform != null)
						drawingContext.PushTransform(transform);
					try {
						drawingContext.DrawGeometry(brush, pen, textGeometry);
					}
					finally {
						if (transform != null)
							drawingContext.Pop();
					}
				}
				finally {
					drawingContext.Pop();
				}
			}
			finally {
				drawingContext.Pop();
			}
			base.OnRender(drawingContext);
		}

	}

}
