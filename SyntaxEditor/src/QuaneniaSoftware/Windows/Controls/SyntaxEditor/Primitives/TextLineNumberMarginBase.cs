using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
  /// <summary>
  /// Represents the base margin that draws line numbers.
  /// </summary>
  [TemplatePart(Name=TextLineNumberMarginBase.PART_Presenter, Type=typeof(CustomDrawElement))]
  public abstract class TextLineNumberMarginBase : Control {
    private const string PART_Presenter = "PART_Presenter";
    private CustomDrawElement _presenter;
    private ITextView _view;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TextLineNumberMarginBase"/> class.
    /// </summary>
    /// <param name="view">The <see cref="ITextView"/> containing the margin.</param>
    /// <exception cref="ArgumentNullException">
    ///		<paramref name="view"/> is <see langword="null"/>.
    /// </exception>
    protected TextLineNumberMarginBase(ITextView view) {
      if (view == null)
        throw new ArgumentNullException("view");

      _view = view;
      view.MarginsDestroyed += OnViewMarginsDestroyed;
      view.TextAreaLayout += OnViewTextAreaLayout;
    }

    #endregion

    #region Event Handlers

    private void OnCustomDraw(object sender, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.CustomDrawElementCustomDrawEventArgs e) {
      OnDraw(e.DrawingContext);
    }

    private void OnViewMarginsDestroyed(object sender, EventArgs e) {
      _view.MarginsDestroyed -= OnViewMarginsDestroyed;
      _view.TextAreaLayout -= OnViewTextAreaLayout;
    }

    private void OnViewTextAreaLayout(object sender, QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextViewTextAreaLayoutEventArgs e) {
      if ((_presenter == null) || (Visibility != Visibility.Visible))
        return;

      var maxWidth = 0.0;
      var lineCount = _view.CurrentSnapshot.Lines.Count;
      var maxDigitCount = lineCount.ToString(System.Globalization.CultureInfo.CurrentCulture).Length;
      var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
      var fontSize = FontSize;
      var widthProbeText = new string('0', maxDigitCount);
      var formattedText = 
        FormattedTextHelper.CreateFormattedText(
          this,
          widthProbeText, 
          System.Globalization.CultureInfo.CurrentCulture, 
          FlowDirection.LeftToRight,
          typeface, 
          fontSize, 
          Foreground
        );
      maxWidth = Math.Ceiling(formattedText.WidthIncludingTrailingWhitespace);
      if (_presenter.MinWidth != maxWidth)
        _presenter.MinWidth = maxWidth;
      _presenter.InvalidateVisual();
    }

    #endregion

    #region Event Raisers

    private void OnDraw(DrawingContext drawingContext) {
      if (drawingContext == null)
        return;

      Point? viewOrigin = null;
      double viewOriginBaseline = double.NaN;

      ITextViewLineCollection viewLines = _view.VisibleViewLines;
      var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
      var fontSize = FontSize;

      foreach (var viewLine in viewLines) {
        // The first view line for a line is the only one that should have a number
        //   displayed, unless word-wrap is being used
        if (viewLine.WordWrapIndex == 0) {
          var lineNumber = _view.OffsetToPosition(viewLine.TextRange.StartOffset).Line + 1;
          var lineNumberText = lineNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
          var formattedText = 
            FormattedTextHelper.CreateFormattedText(
              this,
              lineNumberText, 
              System.Globalization.CultureInfo.CurrentCulture, 
              FlowDirection.LeftToRight,
              typeface, 
              fontSize, 
              Foreground
            );

          // Initialize the origin?
          if (viewOrigin == null) {
            // Convert from text area coordinate space to this coordinate space
            viewOrigin = _view.TransformFromTextArea(new Point(0, 0));
            viewOrigin = _view.VisualElement.TransformToDescendant(_presenter).Transform(viewOrigin.Value);
            viewOriginBaseline = formattedText.Baseline;
          }

          var x = _presenter.RenderSize.Width - formattedText.WidthIncludingTrailingWhitespace;
          var y = viewOrigin.Value.Y + viewLine.Bounds.Top + viewLine.Baseline - viewOriginBaseline;
          drawingContext.DrawText(formattedText, new Point(x, y));
        }
      }
    }

    #endregion

    #region Base Class Overrides

    /// <summary>
    /// When implemented in a derived class, builds the visual tree for the <see cref="TextLineNumberMarginBase"/> when a new template is applied.
    /// </summary>
    public override void OnApplyTemplate() {
      base.OnApplyTemplate();

      if (_presenter != null)
        _presenter.CustomDraw -= OnCustomDraw;

      _presenter = this.GetTemplateChild(PART_Presenter) as CustomDrawElement;

      if (_presenter != null)
        _presenter.CustomDraw += OnCustomDraw;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the view.
    /// </summary>
    protected ITextView View {
      get {
        return _view;
      }
    }

    /// <summary>
    /// Gets the <see cref="FrameworkElement"/> that contains the visual content of the margin.
    /// </summary>
    /// <value>The <see cref="FrameworkElement"/> that contains the visual content of this control.</value>
    public FrameworkElement VisualElement {
      get {
        return this;	
      }
    }

    #endregion
  }
}
