#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

/// <summary>
/// Contains methods that aid with formatting lines of formatted text.
/// </summary>
internal static class TextLayoutHelper {
	
	// Variables
	private static TextFormatter displayModeFormatter = FormattedTextHelper.CreateTextFormatter(true);
	private static TextFormatter idealModeFormatter = FormattedTextHelper.CreateTextFormatter(false);
	private static Comparison<TagSnapshotRange<IIntraTextSpacerTag>> sortComparison;

	/// <summary>
	/// Formats the lines for a specific document range into a <see cref="LineLayoutEntry"/>.
	/// </summary>
	/// <param name="textView">The <see cref="ITextView"/> that defines the visual settings for the rendering.</param>
	/// <param name="classificationTagger">The <see cref="ITagAggregator{T}"/> to provide classification tags for text formatting.</param>
	/// <param name="intraTextSpacerTagAggregator">The <see cref="ITagAggregator{T}"/> to provide tags that define virtual space to reserve for line-specific display.</param>
	/// <param name="documentRange">A <see cref="TextRange"/> containing the formatted text data.</param>
	/// <returns>A <see cref="LineLayoutEntry"/> containing the formatted lines, or <c>null</c> if no rendering cache is available.</returns>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public static LineLayoutEntry BuildLayout(ITextView textView, ITagAggregator<IClassificationTag> classificationTagger, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, TextRange documentRange) {
		TextSnapshotRange				documentSnapshotRange = new TextSnapshotRange(textView.CurrentSnapshot, documentRange);

		ICollapsedRegionManager			collapsedRegionManager = textView.CollapsedRegionManager;
		NormalizedTextSnapshotRangeCollection	collapsedRegionCollection;
		if (collapsedRegionManager != null) {
			collapsedRegionCollection = collapsedRegionManager.GetCollapsedRanges(documentSnapshotRange);
		}
		else collapsedRegionCollection = null;

		// Determine the ranges that are not hidden by collapsed regions
		TextSnapshotRange	extendedSnapshotRange = new TextSnapshotRange(textView.CurrentSnapshot,
			documentRange.StartOffset, documentRange.EndOffset + 1);
		NormalizedTextSnapshotRangeCollection	visibleRanges;
		if (collapsedRegionCollection != null) visibleRanges = collapsedRegionCollection.GetInverse(extendedSnapshotRange);
		else {
			TextSnapshotRange[] snapshotRanges = new TextSnapshotRange[] { extendedSnapshotRange };
			visibleRanges = new NormalizedTextSnapshotRangeCollection(snapshotRanges);
		}

		List<TagSnapshotRange<IIntraTextSpacerTag>> sortedIntraTextSpacerTags = null;
		if (visibleRanges != null) {
			IEnumerable<TagSnapshotRange<IIntraTextSpacerTag>> intraTextSpacerTags = intraTextSpacerTagAggregator.GetTags(visibleRanges, textView);
			if (intraTextSpacerTags != null) {
				foreach (TagSnapshotRange<IIntraTextSpacerTag> tag in intraTextSpacerTags) {
					TextSnapshotRange	range = tag.SnapshotRange;
					// Only spacers whose start falls inside the requested range are kept; a tag
					// that merely ends inside it belongs to an earlier layout.
					if (documentSnapshotRange.IntersectsWith(range.StartOffset)) {
						if (sortedIntraTextSpacerTags == null) sortedIntraTextSpacerTags = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
						sortedIntraTextSpacerTags.Add(tag);
					}
				}

				// Include the first spacer that exactly covers each collapsed region
				if (collapsedRegionCollection != null) {
					foreach (TextSnapshotRange collapsedRange in collapsedRegionCollection) {
						// Each collapsed region is queried by its first character only, and a tag
						// qualifies only if its range equals the whole region, so spacers for
						// nested or partial ranges are ignored.
						TextSnapshotRange[] startRanges = new TextSnapshotRange[] { new TextSnapshotRange(collapsedRange.Snapshot, collapsedRange.StartOffset, collapsedRange.StartOffset + 1) };
						intraTextSpacerTags = intraTextSpacerTagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(startRanges), textView);
						if (intraTextSpacerTags == null) continue;

						foreach (TagSnapshotRange<IIntraTextSpacerTag> tag in intraTextSpacerTags) {
							if (tag.SnapshotRange == collapsedRange) {
								if (sortedIntraTextSpacerTags == null) sortedIntraTextSpacerTags = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
								sortedIntraTextSpacerTags.Add(tag);
								// Only one spacer is kept per collapsed region, even if several
								// match it exactly.
								break;
							}
						}
					}
				}

				// Only sort the list if we need to
				if (sortedIntraTextSpacerTags != null) {
					// The comparison delegate is created lazily and cached in a static field; null
					// tags sort before any non-null tag, and the rest order by start offset.
					if (TextLayoutHelper.sortComparison == null) TextLayoutHelper.sortComparison = new Comparison<TagSnapshotRange<IIntraTextSpacerTag>>(
						delegate (TagSnapshotRange<IIntraTextSpacerTag> first, TagSnapshotRange<IIntraTextSpacerTag> second) {
							if (first == null) {
								if (second == null) return 0;
								return -1;
							}
							else if (second == null) return 1;
							else return first.SnapshotRange.StartOffset.CompareTo(second.SnapshotRange.StartOffset);
						}
					);
					sortedIntraTextSpacerTags.Sort(sortComparison);
				}
			}
		}

		RenderingCache					renderingCache = textView.SyntaxEditor.RenderingCache;
		// Returning here skips styling and formatting entirely, which is why callers must handle a
		// null layout.
		if (renderingCache == null) return null;

		LayoutOptions					layoutOptions = RenderingCache.CreateStyledRuns(textView.SyntaxEditor.HighlightingStyleRegistryResolved,
			classificationTagger, documentSnapshotRange, collapsedRegionCollection, sortedIntraTextSpacerTags);
		// The unmerged options still feed the text source below; only the returned entry carries
		// the merged ones.
		LayoutOptions					mergedLayoutOptions = RenderingCache.MergeAdjacentRanges(layoutOptions);

		Size							spaceSize = renderingCache.DefaultTextRunProperties.SpaceSize;
		// Tab width is a multiple of the default space width, e.g. a 7 pixel space with TabSize 4
		// gives 28 pixel tab stops.
		double							tabWidth = spaceSize.Width * textView.SyntaxEditor.Document.TabSize;
		EditorParagraphProperties		textParagraphProperties = new EditorParagraphProperties(renderingCache.DefaultTextRunProperties, tabWidth);
		double							lineHeight = textParagraphProperties.LineHeight;

		// Create the custom text format source so the TextFormatter can get TextRun instances on-demand
		EditorTextSource				textSource = new EditorTextSource(textView, documentRange.StartOffset, documentRange.Length, layoutOptions, renderingCache);
		// Get the spacers and the total length they occupy
		IList<SpacerEntry>				spacers = textSource.Spacers;
		int								offsetAdjustment = textSource.TotalSpacerLength;

		// The viewport width is clamped to at least 1 so wrapping never gets a zero or negative
		// width.
		double							maxWidth = Math.Max(1d, textView.TransformToTextArea(textView.TextAreaViewportBounds).Width);
		bool							isWordWrapped = (textView.ViewLineFormattingOptions.WordWrapMode == WordWrapMode.Word);
		// A width of 0 is passed when word wrap is off, leaving each line at its natural length.
		double							lineWidth = (isWordWrapped ? maxWidth : 0d);

		// Create the collection of TextLine instances to return, formatting each line on-demand
		IList<TextLine> lines = new List<TextLine>();
		int				currentDocumentOffset = 0;
		// The ideal-mode formatter is used when the editor uses the ideal text formatting mode;
		// otherwise the display-mode one is used.
		TextFormatter	formatter = (FormattedTextHelper.IsIdealTextFormattingMode(textView.SyntaxEditor)) ? idealModeFormatter : displayModeFormatter;
		TextLineBreak	breakBefore = null;
		// The loop bound subtracts the total spacer length from the range length, so the offsets
		// it walks are in the text source's own coordinates rather than raw document offsets.
		while (currentDocumentOffset < (documentRange.Length - offsetAdjustment)) {
			TextLine	line = formatter.FormatLine(textSource, currentDocumentOffset, lineWidth, textParagraphProperties, breakBefore);
			lines.Add(line);
			// The line break state carries into the next call so wrapped continuation lines keep
			// their paragraph context.
			breakBefore = line.GetTextLineBreak();
			currentDocumentOffset += line.Length;
		}

		// Always provide at least one line
		if (lines.Count == 0) {
			// An empty range, or one made up entirely of spacers, produces no lines in the loop,
			// so a single line is formatted at the final offset with no prior break.
			TextLine	emptyLine = formatter.FormatLine(textSource, currentDocumentOffset, lineWidth, textParagraphProperties, null);
			lines.Add(emptyLine);
		}

		// Create the value to return
		return new LineLayoutEntry(textView.SyntaxEditor.FontSize, lineHeight, documentRange, lines, mergedLayoutOptions, spacers);
	}

}
