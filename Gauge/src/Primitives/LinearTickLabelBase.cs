namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
  using QuaneniaSoftware.Windows;
  using QuaneniaSoftware.Windows.Controls;
  using QuaneniaSoftware.Windows.Controls.Gauge;
  using QuaneniaSoftware.Windows.Data;
  using QuaneniaSoftware.Windows.Extensions;
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  /// <summary>Serves as a base class for a linear tick with a text label.</summary>
  [DesignTimeVisible(false)]
  public abstract class LinearTickLabelBase : LinearTickBase {

    // Dependency Properties

    /// <summary>Identifies the FontFamily dependency property.</summary>
    public static readonly DependencyProperty FontFamilyProperty = CircularTickLabelBase.FontFamilyProperty.AddOwner(typeof(LinearTickLabelBase));

    /// <summary>Identifies the FontSize dependency property.</summary>
    public static readonly DependencyProperty FontSizeProperty = CircularTickLabelBase.FontSizeProperty.AddOwner(typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(Unit.Pixel(SystemFonts.MessageFontSize), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>Identifies the FontStyle dependency property.</summary>
    public static readonly DependencyProperty FontStyleProperty = CircularTickLabelBase.FontStyleProperty.AddOwner(typeof(LinearTickLabelBase));

    /// <summary>Identifies the FontWeight dependency property.</summary>
    public static readonly DependencyProperty FontWeightProperty = CircularTickLabelBase.FontWeightProperty.AddOwner(typeof(LinearTickLabelBase));

    /// <summary>Identifies the Foreground dependency property.</summary>
    public static readonly DependencyProperty ForegroundProperty = CircularTickLabelBase.ForegroundProperty.AddOwner(typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(Brushes.WhiteSmoke, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>Identifies the RoundMode dependency property.</summary>
    public static readonly DependencyProperty RoundModeProperty = CircularTickLabelBase.RoundModeProperty.AddOwner(typeof(LinearTickLabelBase), new FrameworkPropertyMetadata(RoundMode.Round, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>Identifies the TextFormat dependency property.</summary>
    public static readonly DependencyProperty TextFormatProperty = CircularTickLabelBase.TextFormatProperty.AddOwner(typeof(LinearTickLabelBase), new FrameworkPropertyMetadata("{0}", FrameworkPropertyMetadataOptions.AffectsRender));

    // Properties

    ///<summary>Gets or sets the font family to use for text.</summary>
    public FontFamily FontFamily {
      get { return (FontFamily)this.GetValue(FontFamilyProperty); }
      set { this.SetValue(FontFamilyProperty, value); }
    }

    ///<summary>Gets or sets the font size to use for text.</summary>
    public Unit FontSize {
      get { return (Unit)this.GetValue(FontSizeProperty); }
      set { this.SetValue(FontSizeProperty, value); }
    }

    ///<summary>Gets or sets the font style to use for text.</summary>
    public FontStyle FontStyle {
      get { return (FontStyle)this.GetValue(FontStyleProperty); }
      set { this.SetValue(FontStyleProperty, value); }
    }

    ///<summary>Gets or sets the font weight to use for text.</summary>
    public FontWeight FontWeight {
      get { return (FontWeight)this.GetValue(FontWeightProperty); }
      set { this.SetValue(FontWeightProperty, value); }
    }

    ///<summary>Gets or sets the brush to use for painting the foreground.</summary>
    public Brush Foreground {
      get { return (Brush)this.GetValue(ForegroundProperty); }
      set { this.SetValue(ForegroundProperty, value); }
    }

    /// <summary>Returns the string representation of a value.</summary>
    /// <param name="value">The value to represent.</param>
    /// <returns>A <see cref="String"/>.</returns>
    protected virtual string GetValueText(double value) {
      value = DoubleHelper.Round(this.RoundMode, value);
      return string.Format(CultureInfo.CurrentCulture, this.TextFormat, value);
    }

    /// <summary>Returns a <see cref="DoubleCollection"/> of values where ticks are to be rendered.</summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    protected abstract DoubleCollection GetValues();

    // From UIElement

    /// <summary>Renders the object.</summary>
    /// <param name="drawingContext">The context to use for drawing.</param>
    protected override void OnRender(DrawingContext drawingContext) {
      if (drawingContext == null)
        throw new ArgumentNullException("drawingContext");

      var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
      var angle = this.Angle;

      var fontFamily = this.FontFamily;
      var fontSize = this.FontSize.GetPixels(this.Orientation == Orientation.Horizontal ? this.ActualHeight : this.ActualWidth);
      var fontStyle = this.FontStyle;
      var fontWeight = this.FontWeight;
      var foreground = this.Foreground;

      if (fontSize <= 0)
        return;

      DoubleCollection values = this.GetValues(); // Query each time in case the GetValues method is overridden in a derived class and has dependency on other properties
      if (values != null) {
        // Create the border pen
        Pen borderPen = null;
        if (this.BorderBrush != null) {
          if (this.BorderWidth != 0) {
            borderPen = new Pen();
            borderPen.Brush = this.BorderBrush;
            borderPen.DashStyle = this.BorderDashStyle;
            borderPen.Thickness = this.BorderWidth;
          }
        }


        foreach (var value in values) {
          var valueText = this.GetValueText(value);

          if (string.IsNullOrEmpty(valueText))
            continue;

          Typeface typeFace = new Typeface(fontFamily, fontStyle, fontWeight, FontStretches.Normal);
          FormattedText formattedText = new FormattedText(valueText, CultureInfo.CurrentUICulture, this.FlowDirection, typeFace, fontSize, foreground);
          Rect rect = Rect.Empty;

          if (this.Orientation == Orientation.Horizontal) {
            var offsetX = center.X - this.ScaleBarExtent / 2 - formattedText.Width / 2;
            var scaleOffset = this.ScaleOffset.GetPixels(this.ActualHeight);
            switch (this.ScalePlacement) {
              case ScalePlacement.Inside:
                rect = new Rect(offsetX, center.Y + this.ScaleBarAscent / 2 + scaleOffset, formattedText.Width, formattedText.Height);
                break;
              case ScalePlacement.Outside:
                rect = new Rect(offsetX, center.Y - this.ScaleBarAscent / 2 - formattedText.Height - scaleOffset, formattedText.Width, formattedText.Height);
                break;
              case ScalePlacement.Overlay:
                rect = new Rect(offsetX, center.Y - formattedText.Height / 2 - scaleOffset, formattedText.Width, formattedText.Height);
                break;
            }


          } else {
            var offsetY = center.Y + this.ScaleBarExtent / 2 - formattedText.Height / 2;
            var scaleOffset = this.ScaleOffset.GetPixels(this.ActualWidth);
            switch (this.ScalePlacement) {
              case ScalePlacement.Inside:
                rect = new Rect(center.X - this.ScaleBarAscent / 2 - formattedText.Width - scaleOffset, offsetY, formattedText.Width, formattedText.Height);
                break;
              case ScalePlacement.Outside:
                rect = new Rect(center.X + this.ScaleBarAscent / 2 + scaleOffset, offsetY, formattedText.Width, formattedText.Height);
                break;
              case ScalePlacement.Overlay:
                rect = new Rect(center.X - formattedText.Width / 2 + scaleOffset, offsetY, formattedText.Width, formattedText.Height);
                break;
            }
          }


          // Move the text to the position of the value
          var rotatePoint = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
          var valueExtent = this.CalculateExtent(value);
          if (this.Orientation == Orientation.Horizontal)
            drawingContext.PushTransform(new TranslateTransform(valueExtent, 0));
          else
            drawingContext.PushTransform(new TranslateTransform(0, -valueExtent));

          try {
            // Rotate the text
            drawingContext.PushTransform(new RotateTransform(angle, rotatePoint.X, rotatePoint.Y));
            try {
              // If right to left, reverse transform
              MatrixTransform reverseTransform = null;
              if (FlowDirection.RightToLeft == this.FlowDirection)
                reverseTransform = new MatrixTransform(-1, 0, 0, 1, rotatePoint.X * 2, 0);

              Geometry geometry = formattedText.BuildGeometry((FlowDirection == FlowDirection.RightToLeft) ? rect.TopRight : rect.TopLeft);

              // Optionally draw a drop shadow
              if (this.HasDropShadow)
                QuaneniaSoftware.Windows.Controls.Gauge.ShadowHelper.DrawShadow(drawingContext, geometry, 2, 2, this.Angle, reverseTransform);

              if (reverseTransform != null)
                drawingContext.PushTransform(reverseTransform);

              try {
                // Fill and stroke the geometry
                drawingContext.DrawGeometry(foreground, borderPen, geometry);
              }
              finally {
                if (reverseTransform != null)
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
        }
      }

      base.OnRender(drawingContext);
    }

    /// <summary>
    /// Gets or sets the rounding method to use when rendering values.
    /// </summary>
    /// <value>
    /// A <see cref="RoundMode"/> value specifying the rounding method to use when rendering values.
    /// The default value is <see cref="RoundMode.Round"/>.
    /// </value>
    public RoundMode RoundMode {
      get { return (RoundMode)this.GetValue(RoundModeProperty); }
      set { this.SetValue(RoundModeProperty, value); }
    }

    ///<summary>Gets or sets the format used to render the labels for ticks.</summary>
    public string TextFormat {
      get { return (string)this.GetValue(TextFormatProperty); }
      set { this.SetValue(TextFormatProperty, value); }
    }

  }
}
