/*
 * Hands WPF's text formatter fixed paragraph settings. Only the default tab width and the default
 * run properties come from the caller; every other property is a constant, so every paragraph runs
 * left to right, left aligned and wrapping, with no indent, marker or first-line handling.
 */
using System;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;

internal class EditorParagraphProperties : TextParagraphProperties
{
  private double defaultIncrementalTab;
  private TextFormattingRunProperties defaultRunProperties;

  public EditorParagraphProperties(TextFormattingRunProperties runProperties, double incrementalTab)
  {
    int stringId = 0;
    if (runProperties == null)
      throw new ArgumentNullException(Module.a("", stringId));
    // The tab width must be a positive number, so NaN, zero and negatives are rejected here, as is
    // a null run-properties argument above.
    if (double.IsNaN(incrementalTab) || incrementalTab <= 0.0)
      throw new ArgumentNullException(Module.a("", stringId));
    this.defaultRunProperties = runProperties;
    this.defaultIncrementalTab = incrementalTab;
  }

  public sealed override double DefaultIncrementalTab => this.defaultIncrementalTab;

  public sealed override TextRunProperties DefaultTextRunProperties => this.defaultRunProperties;

  public sealed override bool FirstLineInParagraph => false;

  public sealed override FlowDirection FlowDirection => FlowDirection.LeftToRight;

  public sealed override double Indent => 0.0;

  public sealed override double LineHeight => 0.0;

  public sealed override TextAlignment TextAlignment => TextAlignment.Left;

  public sealed override TextMarkerProperties TextMarkerProperties => null;

  public sealed override TextWrapping TextWrapping => TextWrapping.Wrap;
}
