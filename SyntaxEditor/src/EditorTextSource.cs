/*
 * Supplies WPF's text formatter with the runs for one stretch of a snapshot. BuildSpans turns that
 * stretch into an ordered linked list of spans: plain text in the default style, adornment ranges
 * styled through the rendering cache, and each collapsed or tagged spacer range folded into a
 * single inline-object run one index wide. Span starts are counted from startOffset in the
 * formatter's indexes. GetTextRun serves runs by walking that list from a remembered node.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;

internal class EditorTextSource : TextSource
{
  /// <summary>
  /// Text is cut into spans no longer than this, so a 1,200-character gap becomes spans of 500, 500
  /// and 200.
  /// </summary>
  private const int MaxSpanLength = 500;
  /// <summary>
  /// Stays null until the first spacer is added, so Spacers can return null.
  /// </summary>
  private List<SpacerEntry> spacers;
  private TextEndOfLine endOfLine;
  /// <summary>
  /// GetTextRun starts its search here and moves this forward, so requests made in order find their
  /// span at once.
  /// </summary>
  private LinkedListNode<ITextSpan> currentNode;
  private int startOffset;
  private LinkedList<ITextSpan> spans;

  public EditorTextSource(ITextView view, int startOffset, int length, LayoutOptions layoutOptions, RenderingCache renderingCache)
  {
    int stringId = 16;
    if (view == null)
      throw new ArgumentNullException(Module.a("", stringId));
    this.startOffset = startOffset;
    // Spans are built before the last one is decorated and the cursor is placed. With zero length
    // and no spacers the list is empty and the cursor is null, so every request gets the
    // end-of-line run.
    this.BuildSpans(view, length, layoutOptions, renderingCache);
    if (this.spans.Last != null)
      this.spans.Last.Value.ApplyDecorations();
    this.currentNode = this.spans.First;
  }

  internal IList<SpacerEntry> Spacers => this.spacers;

  private void BuildSpans(ITextView view, int length, LayoutOptions layoutOptions, RenderingCache renderingCache)
  {
    ITextSnapshot snapshot = view.CurrentSnapshot;
    SyntaxEditor syntaxEditor = view.SyntaxEditor;
    this.spans = new LinkedList<ITextSpan>();
    int offset = this.startOffset;
    int endOffset = this.startOffset + length;
    int shift = 0;

    for (int index = 0; index < layoutOptions.Count; index++)
    {
      SpacerAdornmentBase adornment = layoutOptions[index];
      TextRange range = adornment.TextRange;
      // A non-empty adornment that starts at or past the end stops the loop, so later entries are
      // never read; zero-length ones there are still handled.
      if (!range.IsZeroLength && range.StartOffset >= endOffset)
        break;

      // A negative gap, from an adornment that starts before offset, adds no text.
      int gapLength = range.StartOffset - offset;
      while (gapLength > 0)
      {
        int chunkLength = Math.Min(gapLength, MaxSpanLength);
        this.spans.AddLast(new TextSubstringSpan(snapshot.GetSubstring(offset, chunkLength, default(LineTerminator)), offset + shift - this.startOffset, renderingCache.DefaultTextRunProperties));
        offset += chunkLength;
        gapLength -= chunkLength;
      }

      // A collapsed or tagged adornment becomes one inline object sized from its tag, or of zero
      // size when it is only collapsed, and its range is recorded in spacers.
      if (adornment.IsCollapsed || adornment.TagRange != null)
      {
        int spacerLength = range.Length;
        if (this.spacers == null)
          this.spacers = new List<SpacerEntry>();
        SpacerEntry entry = new SpacerEntry();
        entry.Length = spacerLength;
        entry.TagRange = adornment.TagRange;
        entry.Offset = offset + shift - this.startOffset;
        this.spacers.Add(entry);

        InlineObjectRun run;
        if (adornment.TagRange != null)
          run = new InlineObjectRun(adornment.TagRange.Tag.Size, adornment.TagRange.Tag.Baseline, renderingCache.DefaultTextRunProperties);
        else
          run = new InlineObjectRun(new Size(0.0, 0.0), 0.0, renderingCache.DefaultTextRunProperties);
        this.spans.AddLast(new TextRunSpan(run, offset + shift - this.startOffset));
        // The spacer's characters take one index, so later starts move back by Length - 1. With
        // startOffset 100 and a spacer over 110 to 120, the text gets start 0, the spacer start 10
        // and shift -9, and text from 120 gets start 11. A zero-length spacer raises shift by one.
        shift -= spacerLength - 1;
        offset += spacerLength;
      }
      else if (range.Length > 0)
      {
        // Styled text is clipped at endOffset, so an adornment running past this stretch is cut
        // off.
        int styledLength = Math.Min(range.EndOffset, endOffset) - offset;
        while (styledLength > 0)
        {
          int chunkLength = Math.Min(styledLength, MaxSpanLength);
          this.spans.AddLast(new TextSubstringSpan(snapshot.GetSubstring(offset, chunkLength, default(LineTerminator)), offset + shift - this.startOffset, renderingCache.GetRunProperties(syntaxEditor, adornment)));
          offset += chunkLength;
          styledLength -= chunkLength;
        }
      }
    }

    int remainingLength = endOffset - offset;
    while (remainingLength > 0)
    {
      int chunkLength = Math.Min(remainingLength, MaxSpanLength);
      this.spans.AddLast(new TextSubstringSpan(snapshot.GetSubstring(offset, chunkLength, default(LineTerminator)), offset + shift - this.startOffset, renderingCache.DefaultTextRunProperties));
      offset += chunkLength;
      remainingLength -= chunkLength;
    }

    // This run is one index long and is returned for any index the spans do not reach.
    this.endOfLine = new TextEndOfLine(1, renderingCache.DefaultTextRunProperties);
  }

  internal int TotalSpacerLength
  {
    get
    {
      // Sums Length - 1 for each spacer, which is how many fewer indexes the formatter sees than
      // there are snapshot characters: 9 in the example above, and 0 with no spacers.
      int total = 0;
      if (this.spacers != null)
      {
        foreach (SpacerEntry entry in this.spacers)
          total += entry.LengthDifference;
      }
      return total;
    }
  }

  public sealed override TextSpan<CultureSpecificCharacterBufferRange> GetPrecedingText(
    int textSourceCharacterIndexLimit)
  {
    return new TextSpan<CultureSpecificCharacterBufferRange>(0, new CultureSpecificCharacterBufferRange(CultureInfo.CurrentUICulture, new CharacterBufferRange(string.Empty, 0, 0)));
  }

  public sealed override int GetTextEffectCharacterIndexFromTextSourceCharacterIndex(int offset) => 0;

  public sealed override TextRun GetTextRun(int characterIndex)
  {
    // Moves forward or back from the cursor until a span covers the index; an index before the
    // first span or past the last ends in the end-of-line run.
    LinkedListNode<ITextSpan> node = this.currentNode;
    while (node != null)
    {
      if (characterIndex >= node.Value.Start + node.Value.Length)
      {
        node = node.Next;
        continue;
      }
      if (characterIndex < node.Value.Start)
      {
        node = node.Previous;
        continue;
      }
      TextRun run = node.Value.CreateRun(characterIndex);
      // The cursor moves to the next node but stays on the last one.
      if (node.Next != null)
        this.currentNode = node.Next;
      return run;
    }
    return this.endOfLine;
  }

  private class TextSubstringSpan : EditorTextSource.ITextSpan
  {
    private int length;
    private TextFormattingRunProperties properties;
    private int start;
    private string text;

    public TextSubstringSpan(string text, int start, TextFormattingRunProperties properties)
    {
      this.text = text;
      this.start = start;
      this.properties = properties;
      this.length = text.Length;
    }

    int EditorTextSource.ITextSpan.Start
    {
      get { return this.start; }
      set { this.start = value; }
    }

    void EditorTextSource.ITextSpan.ApplyDecorations()
    {
      if (this.length <= 0 || this.text[this.length - 1] != ' ')
        return;
      if (this.properties.TextDecorations == null || this.properties.TextDecorations.Count <= 0)
        return;
      this.text = this.text.Substring(0, this.length - 1) + Module.a("", 5);
    }

    TextRun EditorTextSource.ITextSpan.CreateRun(int characterIndex)
    {
      string runText = this.text;
      // The run starts at the requested index, so start 10 and index 14 give the text from its
      // fifth character; an index at or before start gives the whole text.
      if (characterIndex > this.start)
        runText = runText.Substring(characterIndex - this.start);
      return new StringTextRun(runText, this.properties);
    }

    bool EditorTextSource.ITextSpan.IsRunBreak => false;

    int EditorTextSource.ITextSpan.Length => this.length;
  }

  private class TextRunSpan : EditorTextSource.ITextSpan
  {
    private int start;
    private TextRun run;

    public TextRunSpan(TextRun run, int start)
    {
      this.run = run;
      this.start = start;
    }

    int EditorTextSource.ITextSpan.Start
    {
      get { return this.start; }
      set { this.start = value; }
    }

    void EditorTextSource.ITextSpan.ApplyDecorations()
    {
    }

    /// <summary>
    /// The same one-index run is returned for any index inside the span.
    /// </summary>
    TextRun EditorTextSource.ITextSpan.CreateRun(int characterIndex) => this.run;

    bool EditorTextSource.ITextSpan.IsRunBreak => true;

    int EditorTextSource.ITextSpan.Length => 1;
  }

  private interface ITextSpan
  {
    int Start { get; set; }

    void ApplyDecorations();

    TextRun CreateRun(int characterIndex);

    bool IsRunBreak { get; }

    int Length { get; }
  }
}
