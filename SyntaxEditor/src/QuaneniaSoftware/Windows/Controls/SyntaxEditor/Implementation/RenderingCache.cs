/*
 * Builds and caches what the editor needs to draw text. CreateStyledRuns walks a snapshot range in
 * offset order and fills a LayoutOptions list: collapsed ranges become range spacers,
 * classification tags become highlight runs through InsertHighlight, and spacer tags become offset
 * spacers through InsertSpacer. MergeAdjacentRanges then reduces a run list to highlight ranges
 * for the runs that have a background. The instance side holds margin and plain text brushes,
 * fonts and sizes read by RefreshStyles, default run properties built from them with editor
 * fallbacks, and a per-style cache of run properties that GetRunProperties fills and each default
 * or style refresh clears.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    internal class RenderingCache
    {
        // Fields
        private TextFormattingRunProperties defaultRunProperties;
        /// <summary>
        /// Run properties built by GetRunProperties, keyed by highlighting style. Entries are
        /// derived from defaultRunProperties, so the cache is cleared whenever the defaults or the
        /// styles are rebuilt.
        /// </summary>
        private Dictionary<IHighlightingStyle, TextFormattingRunProperties> runPropertiesByStyle = new Dictionary<IHighlightingStyle, TextFormattingRunProperties>();
        /// <summary>
        /// The fields below back the margin and plain text properties. Only RefreshStyles writes
        /// them, through the private setters. Null or 0 means no value came from the style
        /// registry.
        /// </summary>
        private Brush indicatorMarginBackground;
        private Brush lineNumberMarginBackground;
        private FontFamily lineNumberMarginFontFamily;
        private double lineNumberMarginFontSize;
        private Brush lineNumberMarginForeground;
        private Brush plainTextBackground;
        private FontFamily plainTextFontFamily;
        private double plainTextFontSize;
        private Brush plainTextForeground;
        private Brush visibleWhitespaceForeground;

        // Methods
        public RenderingCache(SyntaxEditor editor)
        {
            // At construction the plain text fields are still null or 0, so the defaults come
            // entirely from the editor's own font and foreground.
            this.UpdateDefaultRunProperties(editor);
        }

        /// <summary>
        /// Returns a new list with one HighlightRange for each run that has a background. When a
        /// run can combine with the run just before it in the input, it is not added. Instead, the
        /// last output range is stretched to end where that run ends. A null input gives an empty
        /// list.
        /// </summary>
        internal static LayoutOptions MergeAdjacentRanges(LayoutOptions runs)
        {
            LayoutOptions result = new LayoutOptions();
            if (runs == null)
            {
                return result;
            }
            SpacerAdornmentBase previous = null;
            foreach (SpacerAdornmentBase current in runs)
            {
                if (current.HasBackground())
                {
                    if ((previous != null) && previous.CanCombineWith(current))
                    {
                        // Only the new output range is changed here; the input runs keep their
                        // ranges.
                        SpacerAdornmentBase last = result[result.Count - 1];
                        last.TextRange = new TextRange(last.TextRange.StartOffset, current.TextRange.EndOffset);
                    }
                    else
                    {
                        result.Add(new HighlightRange(current.TextRange, current.GetHighlightingStyle()));
                    }
                }
                // previous is updated for every run, including runs without a background.
                previous = current;
            }
            return result;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal static LayoutOptions CreateStyledRuns(IHighlightingStyleRegistry highlightingStyles, ITagAggregator<IClassificationTag> tagAggregator, TextSnapshotRange snapshotRange, NormalizedTextSnapshotRangeCollection collapsedRanges, List<TagSnapshotRange<IIntraTextSpacerTag>> spacerTagRanges)
        {
            LayoutOptions result = new LayoutOptions();
            int collapsedIndex = 0;
            // TextSnapshotRange.Deleted serves as the "no more collapsed ranges" marker, and
            // IsDeleted is tested before each use.
            TextSnapshotRange collapsedRange = ((collapsedRanges != null) && (collapsedIndex < collapsedRanges.Count)) ? collapsedRanges[collapsedIndex++] : TextSnapshotRange.Deleted;
            int spacerIndex = 0;
            int spacerOffset = GetSpacerOffset(spacerTagRanges, spacerIndex);
            int offset = snapshotRange.StartOffset;

            while (offset < snapshotRange.EndOffset)
            {
                if (!collapsedRange.IsDeleted && collapsedRange.Contains(offset))
                {
                    TagSnapshotRange<IIntraTextSpacerTag> spacerTagRange = null;
                    // A spacer is attached to the collapsed range only if it starts here and
                    // covers exactly the same range. Otherwise the range spacer is created without
                    // one.
                    if ((spacerOffset != -1) && (spacerOffset == offset) && (spacerTagRanges[spacerIndex].SnapshotRange == collapsedRange))
                    {
                        spacerTagRange = spacerTagRanges[spacerIndex];
                        spacerOffset = GetSpacerOffset(spacerTagRanges, ++spacerIndex);
                    }
                    result.Add(new RangeSpacer((TextRange)collapsedRange, spacerTagRange));
                    // The whole collapsed range is skipped, so its text gets no classification
                    // highlights.
                    offset = collapsedRange.EndOffset;
                    collapsedRange = ((collapsedRanges != null) && (collapsedIndex < collapsedRanges.Count)) ? collapsedRanges[collapsedIndex++] : TextSnapshotRange.Deleted;
                    continue;
                }

                // Spacers that start before the current offset are passed over without being
                // inserted, for example spacers inside a collapsed range that was just skipped.
                while ((spacerOffset != -1) && (spacerOffset < offset))
                {
                    spacerOffset = GetSpacerOffset(spacerTagRanges, ++spacerIndex);
                }

                // The visible segment runs from the current offset to the start of the next
                // collapsed range. If no collapsed range lies ahead, it runs to the end of the
                // requested range.
                TextSnapshotRange range = new TextSnapshotRange(snapshotRange.Snapshot, offset, (!collapsedRange.IsDeleted && (collapsedRange.StartOffset > offset)) ? collapsedRange.StartOffset : snapshotRange.EndOffset);
                offset = range.EndOffset;
                // Tags are requested only for this one visible segment, with the full requested
                // range passed as the second argument.
                IEnumerable<TagSnapshotRange<IClassificationTag>> tagRanges = tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { range }), snapshotRange);
                if (tagRanges != null)
                {
                    // Starting at int.MaxValue makes the first tag always count as out of order.
                    // From then on, a tag that starts before the previous tag's end discards the
                    // insertion hint, and InsertHighlight falls back to a lookup by offset.
                    int lastEndOffset = int.MaxValue;
                    int hintIndex = -1;
                    foreach (TagSnapshotRange<IClassificationTag> tagRange in tagRanges)
                    {
                        IClassificationTag tag = tagRange.Tag;
                        if (tag == null)
                        {
                            continue;
                        }
                        IClassificationType classificationType = tag.ClassificationType;
                        if ((classificationType == null) || tagRange.SnapshotRange.IsZeroLength || !range.OverlapsWith(tagRange.SnapshotRange))
                        {
                            continue;
                        }
                        if (tagRange.SnapshotRange.StartOffset < lastEndOffset)
                        {
                            hintIndex = -1;
                        }
                        IHighlightingStyle style = HighlightingStyleExtensions.GetHighlightingStyle(highlightingStyles, tag, classificationType);
                        // Styles with default formatting add nothing to draw, so no run is created
                        // for them.
                        if ((style == null) || style.HasDefaultFormatting)
                        {
                            continue;
                        }
                        TextSnapshotRange styleRange = tagRange.SnapshotRange;
                        // Tags reaching past the segment are clipped to it. For example, a tag
                        // [3,20) in segment [5,12) is inserted as [5,12).
                        if ((styleRange.StartOffset < range.StartOffset) || (styleRange.EndOffset > range.EndOffset))
                        {
                            styleRange = new TextSnapshotRange(styleRange.Snapshot, Math.Max(styleRange.StartOffset, range.StartOffset), Math.Min(styleRange.EndOffset, range.EndOffset));
                        }
                        // The returned index becomes the hint for the next tag, which keeps
                        // in-order tags on the fast path.
                        hintIndex = InsertHighlight(result, hintIndex, styleRange, style, true);
                        lastEndOffset = tagRange.SnapshotRange.EndOffset;
                    }
                }

                // Spacers inside the segment just processed are inserted after its highlights, so
                // they can split those runs.
                while ((spacerOffset != -1) && (spacerOffset < offset))
                {
                    InsertSpacer(result, -1, spacerOffset, spacerTagRanges[spacerIndex]);
                    spacerOffset = GetSpacerOffset(spacerTagRanges, ++spacerIndex);
                }
            }

            // After the loop, offset is at or past the end of the requested range. Spacers
            // starting exactly there are still added as trailing entries.
            while ((spacerOffset != -1) && (spacerOffset == offset))
            {
                InsertSpacer(result, -1, spacerOffset, spacerTagRanges[spacerIndex]);
                spacerOffset = GetSpacerOffset(spacerTagRanges, ++spacerIndex);
            }

            // The loop walks backward so that removing an entry does not shift any index still to
            // be visited. An entry is removed when the entry before it reports CanSplitWith for
            // it.
            for (int index = result.Count - 1; index > 0; index--)
            {
                if (result[index - 1].CanSplitWith(result[index]))
                {
                    result.RemoveAt(index);
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the start offset of the spacer at index, or -1 when the list is null or exhausted.
        /// Callers compare against -1 to stop.
        /// </summary>
        private static int GetSpacerOffset(List<TagSnapshotRange<IIntraTextSpacerTag>> spacerTagRanges, int index)
        {
            return ((spacerTagRanges != null) && (index < spacerTagRanges.Count)) ? spacerTagRanges[index].SnapshotRange.StartOffset : -1;
        }

        /// <summary>
        /// Adds style over range while keeping runs ordered and non-overlapping. Existing runs are
        /// split at the range's edges, overlapped runs get ApplyHighlight, and gaps get new
        /// HighlightRange pieces. The result is the index of the last run touched, or -1 if none,
        /// and callers pass it back as the next hint.
        /// </summary>
        private static int InsertHighlight(LayoutOptions runs, int hintIndex, TextSnapshotRange range, IHighlightingStyle style, bool overlay)
        {
            int result = -1;
            int startIndex = -1;
            // Fast path: if range starts at or after the end of the hinted run, and before or at
            // the start of the run after it, the search begins right after the hint. For example,
            // with runs [0,4) and [8,12), hint 0 and a range starting at 5, startIndex is 1.
            if ((hintIndex >= 0) && (hintIndex < runs.Count) && (range.StartOffset >= runs[hintIndex].TextRange.EndOffset))
            {
                if (hintIndex + 1 == runs.Count)
                {
                    startIndex = runs.Count;
                }
                else if (range.StartOffset <= runs[hintIndex + 1].TextRange.StartOffset)
                {
                    startIndex = hintIndex + 1;
                }
            }
            if (startIndex == -1)
            {
                // A negative lookup result is complemented with ~ to turn it into an index.
                startIndex = runs.FindIndexAtOffset(range.StartOffset);
                if (startIndex < 0)
                {
                    startIndex = ~startIndex;
                }
            }
            // Nothing lies at or after the range start, so the whole range is appended as one run.
            if (startIndex >= runs.Count)
            {
                runs.Add(new HighlightRange((TextRange)range, style));
                return runs.Count - 1;
            }

            // First pass: splits any overlapping run that straddles the range start or the range
            // end. The piece returned by SplitAt is inserted right after the run, so range
            // boundaries line up with run boundaries before styling.
            for (int index = startIndex; index < runs.Count; index++)
            {
                SpacerAdornmentBase run = runs[index];
                if (range.EndOffset <= run.TextRange.StartOffset)
                {
                    break;
                }
                if (!run.TextRange.OverlapsWith((TextRange)range))
                {
                    continue;
                }
                if (range.StartOffset > run.TextRange.StartOffset)
                {
                    runs.Insert(index + 1, run.SplitAt(range.StartOffset));
                    result = index + 1;
                }
                else if (run.TextRange.Contains(range.EndOffset))
                {
                    runs.Insert(index + 1, run.SplitAt(range.EndOffset));
                    result = index + 1;
                }
            }

            // Second pass: offset tracks how much of the range is already covered. Uncovered
            // stretches before a run get new highlight pieces, and covered runs that overlap the
            // range get the style applied.
            int offset = range.StartOffset;
            for (int index = startIndex; index < runs.Count; index++)
            {
                SpacerAdornmentBase run = runs[index];
                if (offset < run.TextRange.StartOffset)
                {
                    // The range ends before this run, so the last gap piece is inserted here and
                    // the pass stops.
                    if (range.EndOffset < run.TextRange.StartOffset)
                    {
                        runs.Insert(index, new HighlightRange((TextRange)new TextSnapshotRange(range.Snapshot, offset, range.EndOffset), style));
                        result = index;
                        offset = range.EndOffset;
                        break;
                    }
                    runs.Insert(index, new HighlightRange((TextRange)new TextSnapshotRange(range.Snapshot, offset, run.TextRange.StartOffset), style));
                    result = index;
                    offset = run.TextRange.StartOffset;
                }
                else
                {
                    offset = run.TextRange.EndOffset;
                    if (range.EndOffset <= run.TextRange.StartOffset)
                    {
                        break;
                    }
                    if (run.TextRange.OverlapsWith((TextRange)range))
                    {
                        run.ApplyHighlight(style, overlay);
                        result = index;
                    }
                }
            }
            // Any part of the range past the last run is appended. The returned index then points
            // at that appended run.
            if (offset < range.EndOffset)
            {
                runs.Add(new HighlightRange((TextRange)new TextSnapshotRange(range.Snapshot, offset, range.EndOffset), style));
                return runs.Count - 1;
            }
            return result;
        }

        /// <summary>
        /// Inserts an OffsetSpacer at offset, before the first run that starts at or after it. If a
        /// run contains offset, that run is split and the spacer goes between the two pieces.
        /// Returns the spacer's index. The hint logic matches InsertHighlight, but the calls in
        /// this class pass -1, so the search always starts from FindIndexAtOffset.
        /// </summary>
        private static int InsertSpacer(LayoutOptions runs, int hintIndex, int offset, TagSnapshotRange<IIntraTextSpacerTag> spacerTagRange)
        {
            int startIndex = -1;
            if ((hintIndex >= 0) && (hintIndex < runs.Count) && (offset >= runs[hintIndex].TextRange.EndOffset))
            {
                if (hintIndex + 1 == runs.Count)
                {
                    startIndex = runs.Count;
                }
                else if (offset <= runs[hintIndex + 1].TextRange.StartOffset)
                {
                    startIndex = hintIndex + 1;
                }
            }
            if (startIndex == -1)
            {
                startIndex = runs.FindIndexAtOffset(offset);
                if (startIndex < 0)
                {
                    startIndex = ~startIndex;
                }
            }
            for (int index = startIndex; index < runs.Count; index++)
            {
                SpacerAdornmentBase run = runs[index];
                if (offset <= run.TextRange.StartOffset)
                {
                    runs.Insert(index, new OffsetSpacer(offset, spacerTagRange));
                    return index;
                }
                if (offset < run.TextRange.EndOffset)
                {
                    SpacerAdornmentBase remainder = run.SplitAt(offset);
                    runs.Insert(index + 1, new OffsetSpacer(offset, spacerTagRange));
                    runs.Insert(index + 2, remainder);
                    return index + 1;
                }
            }
            runs.Add(new OffsetSpacer(offset, spacerTagRange));
            return runs.Count - 1;
        }

        /// <summary>
        /// Must run whenever default properties or styles change, because cached entries copy the
        /// defaults at the time they were built.
        /// </summary>
        internal void ClearStyleCache()
        {
            this.runPropertiesByStyle.Clear();
        }
        /// <summary>
        /// Each part falls back to the editor when no plain text value was set. A null family uses
        /// the editor's font family. A size of 0 or less uses editor.FontSize. The foreground uses
        /// the plain text brush, then editor.Foreground, then black. Style, weight and stretch
        /// always come from the editor.
        /// </summary>
        internal void UpdateDefaultRunProperties(SyntaxEditor editor)
        {
            this.defaultRunProperties = new TextFormattingRunProperties(editor, new Typeface(this.PlainTextFontFamily ?? editor.FontFamily, editor.FontStyle, editor.FontWeight, editor.FontStretch), (this.PlainTextFontSize > 0.0) ? this.PlainTextFontSize : editor.FontSize, this.PlainTextForeground ?? editor.Foreground ?? Brushes.Black, null, null);
            this.ClearStyleCache();
        }

        /// <summary>
        /// The properties built by the last UpdateDefaultRunProperties call. GetRunProperties
        /// returns them for adornments with no style.
        /// </summary>
        internal TextFormattingRunProperties DefaultTextRunProperties
        {
            get
            {
                return this.defaultRunProperties;
            }
        }
        /// <summary>
        /// Finds the adornment's style and returns the cached properties for it. On a miss, builds
        /// properties in which every style value left unset (null family, null italic or bold, size
        /// 0 or less, null foreground) takes the default's value, then stores them. Text
        /// decorations come from the adornment, not the style, and the entry is cached by style
        /// alone.
        /// </summary>
        internal TextFormattingRunProperties GetRunProperties(SyntaxEditor editor, SpacerAdornmentBase adornment)
        {
            IHighlightingStyle style = adornment.GetHighlightingStyle();
            if (style == null)
            {
                return this.defaultRunProperties;
            }
            TextFormattingRunProperties properties;
            if (this.runPropertiesByStyle.TryGetValue(style, out properties))
            {
                return properties;
            }
            FontFamily fontFamily = (style.FontFamilyName != null) ? new FontFamily(style.FontFamilyName) : this.defaultRunProperties.Typeface.FontFamily;
            FontStyle fontStyle = style.Italic.HasValue ? (style.Italic.Value ? FontStyles.Italic : FontStyles.Normal) : this.defaultRunProperties.Typeface.Style;
            FontWeight weight = style.Bold.HasValue ? (style.Bold.Value ? FontWeights.Bold : FontWeights.Normal) : this.defaultRunProperties.Typeface.Weight;
            properties = new TextFormattingRunProperties(editor, new Typeface(fontFamily, fontStyle, weight, this.defaultRunProperties.Typeface.Stretch), (style.FontSize > 0.0) ? style.FontSize : this.defaultRunProperties.FontRenderingEmSize, adornment.GetHighlightingStyle().Foreground ?? this.defaultRunProperties.ForegroundBrush, null, adornment.GetTextDecorations());
            this.runPropertiesByStyle[style] = properties;
            return properties;
        }

        internal Brush IndicatorMarginBackground
        {
            get
            {
                return this.indicatorMarginBackground;
            }
            private set
            {
                this.indicatorMarginBackground = value;
            }
        }
        /// <summary>
        /// Reads the indicator margin, line number, plain text and visible whitespace styles, and
        /// updates each property whose value differs. It returns true if any changed. Brushes and
        /// font families are compared with !=, so a different but equal-looking object still counts
        /// as a change. It clears the run property cache but does not rebuild defaultRunProperties;
        /// plain text changes reach the defaults only on a later UpdateDefaultRunProperties call.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal bool RefreshStyles(IHighlightingStyleRegistry highlightingStyles)
        {
            if (highlightingStyles == null)
            {
                throw new ArgumentNullException("highlightingStyles");
            }
            bool changed = false;
            IHighlightingStyle style;
            Brush brush;
            string fontFamilyName;
            FontFamily family;
            double fontSize;

            style = highlightingStyles[DisplayItemClassificationTypes.IndicatorMargin];
            brush = (style != null) ? style.Background : null;
            if (this.IndicatorMarginBackground != brush)
            {
                this.IndicatorMarginBackground = brush;
                changed = true;
            }

            style = highlightingStyles[DisplayItemClassificationTypes.LineNumbers];
            brush = (style != null) ? style.Background : null;
            if (this.LineNumberMarginBackground != brush)
            {
                this.LineNumberMarginBackground = brush;
                changed = true;
            }
            brush = (style != null) ? style.Foreground : null;
            if (this.LineNumberMarginForeground != brush)
            {
                this.LineNumberMarginForeground = brush;
                changed = true;
            }
            // The family is set only when a system font family's Source matches the name exactly
            // by ordinal comparison. Otherwise it stays null.
            fontFamilyName = (style != null) ? style.FontFamilyName : null;
            family = null;
            if (fontFamilyName != null)
            {
                foreach (FontFamily current in Fonts.SystemFontFamilies)
                {
                    if (string.CompareOrdinal(current.Source, fontFamilyName) == 0)
                    {
                        family = current;
                        break;
                    }
                }
            }
            if (this.LineNumberMarginFontFamily != family)
            {
                this.LineNumberMarginFontFamily = family;
                changed = true;
            }
            // Converts points to device-independent pixels at 96 per inch: a style size of 12
            // gives 12 * 96 / 72 = 16. A missing style gives 0.
            fontSize = (((style != null) ? style.FontSize : 0.0) * 96.0) / 72.0;
            if (this.LineNumberMarginFontSize != fontSize)
            {
                this.LineNumberMarginFontSize = fontSize;
                changed = true;
            }

            style = highlightingStyles[DisplayItemClassificationTypes.PlainText];
            brush = (style != null) ? style.Background : null;
            if (this.PlainTextBackground != brush)
            {
                this.PlainTextBackground = brush;
                changed = true;
            }
            brush = (style != null) ? style.Foreground : null;
            if (this.PlainTextForeground != brush)
            {
                this.PlainTextForeground = brush;
                changed = true;
            }
            fontFamilyName = (style != null) ? style.FontFamilyName : null;
            family = null;
            if (fontFamilyName != null)
            {
                foreach (FontFamily current in Fonts.SystemFontFamilies)
                {
                    if (string.CompareOrdinal(current.Source, fontFamilyName) == 0)
                    {
                        family = current;
                        break;
                    }
                }
            }
            if (this.PlainTextFontFamily != family)
            {
                this.PlainTextFontFamily = family;
                changed = true;
            }
            // Same conversion as for the line numbers. A result of 0 makes
            // UpdateDefaultRunProperties fall back to the editor's font size.
            fontSize = (((style != null) ? style.FontSize : 0.0) * 96.0) / 72.0;
            if (this.PlainTextFontSize != fontSize)
            {
                this.PlainTextFontSize = fontSize;
                changed = true;
            }

            style = highlightingStyles[DisplayItemClassificationTypes.VisibleWhitespace];
            brush = (style != null) ? style.Foreground : null;
            if (this.VisibleWhitespaceForeground != brush)
            {
                this.VisibleWhitespaceForeground = brush;
                changed = true;
            }

            // The cache is cleared even when nothing changed.
            this.ClearStyleCache();
            return changed;
        }

        /// <summary>
        /// The margin properties hold whatever the registry supplied, including null or 0 when no
        /// style exists.
        /// </summary>
        internal Brush LineNumberMarginBackground
        {
            get
            {
                return this.lineNumberMarginBackground;
            }
            private set
            {
                this.lineNumberMarginBackground = value;
            }
        }
        internal FontFamily LineNumberMarginFontFamily
        {
            get
            {
                return this.lineNumberMarginFontFamily;
            }
            private set
            {
                this.lineNumberMarginFontFamily = value;
            }
        }
        internal double LineNumberMarginFontSize
        {
            get
            {
                return this.lineNumberMarginFontSize;
            }
            private set
            {
                this.lineNumberMarginFontSize = value;
            }
        }
        internal Brush LineNumberMarginForeground
        {
            get
            {
                return this.lineNumberMarginForeground;
            }
            private set
            {
                this.lineNumberMarginForeground = value;
            }
        }
        internal Brush PlainTextBackground
        {
            get
            {
                return this.plainTextBackground;
            }
            private set
            {
                this.plainTextBackground = value;
            }
        }
        internal FontFamily PlainTextFontFamily
        {
            get
            {
                return this.plainTextFontFamily;
            }
            private set
            {
                this.plainTextFontFamily = value;
            }
        }
        /// <summary>
        /// Already converted to pixels by RefreshStyles. Any value of 0 or less means the editor's
        /// font size is used.
        /// </summary>
        internal double PlainTextFontSize
        {
            get
            {
                return this.plainTextFontSize;
            }
            private set
            {
                this.plainTextFontSize = value;
            }
        }
        internal Brush PlainTextForeground
        {
            get
            {
                return this.plainTextForeground;
            }
            private set
            {
                this.plainTextForeground = value;
            }
        }
        /// <summary>
        /// Taken only from the visible whitespace style's foreground. RefreshStyles does not read
        /// that style's background.
        /// </summary>
        internal Brush VisibleWhitespaceForeground
        {
            get
            {
                return this.visibleWhitespaceForeground;
            }
            private set
            {
                this.visibleWhitespaceForeground = value;
            }
        }
    }
}
