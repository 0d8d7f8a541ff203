using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using Range = QuaneniaSoftware.Text.Utility.Range;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting
{
	/// <summary>
	/// Represents a single line of formatted text.
	/// </summary>
	internal class TextViewLineLayout : DisposableObject, QuaneniaSoftware.Text.ITextRangeProvider
	{
		// Fields
		private TextViewLineLayout.TextViewLineVisual backgroundVisual;
		private TextLine formattedTextLine;
		private TextViewLineLayout.TextViewLineVisual foregroundVisual;
		private bool hasHardLineBreak;
		private QuaneniaSoftware.Text.TextRange lineTextRange;
		private Size mySize;
		private LayoutOptions myLayoutOptions;
		private double myTextBaseline;
		private Range mySourceTextRange;
		private IList<SpacerEntry> mySpacers;
		private int myWordWrapIndex;
		private TextViewLineTransform transform;
		private Dictionary<int, SpacerEntry> intraLineSpacerOffsetMap;
		private Dictionary<object, SpacerEntry> keySpacerMap;


		internal TextViewLineLayout(int wordWrapIndex, int startOffset, bool hasHardLineBreak, double lineHeight, QuaneniaSoftware.Text.TextRange providerLineRange
			, TextLine formattedTextLine, LayoutOptions layoutOptions, IList<SpacerEntry> spacers)
		{
			this.myWordWrapIndex = wordWrapIndex;
			this.hasHardLineBreak = hasHardLineBreak;
			this.formattedTextLine = formattedTextLine;
			this.myLayoutOptions = layoutOptions;
			this.mySize = new Size(0, lineHeight);

			int length = 0;
			if (formattedTextLine != null)
			{
				this.myTextBaseline = Math.Max(this.myTextBaseline, formattedTextLine.Baseline);
				length += formattedTextLine.Length;
				this.mySize = new Size(formattedTextLine.WidthIncludingTrailingWhitespace, Math.Max(formattedTextLine.Height, formattedTextLine.TextHeight));
			}
			this.mySourceTextRange = new Range(startOffset, startOffset + length);

			if (spacers != null)
			{
				// Create a local collection of the spacers within this line
				this.mySpacers = new List<SpacerEntry>();
				foreach (SpacerEntry spacer in spacers)
				{
					if (this.mySourceTextRange.Contains(spacer.Offset))
					{
						this.mySpacers.Add(spacer);
					}
				}

				if (this.mySpacers.Count > 0)
				{
					// Create intra-line spacer maps
					foreach (SpacerEntry spacer in this.mySpacers) {
						if (this.intraLineSpacerOffsetMap == null) {
							this.intraLineSpacerOffsetMap = new Dictionary<int, SpacerEntry>();
						}
						this.intraLineSpacerOffsetMap.Add(spacer.Offset, spacer);
						if (spacer.TagRange != null) {
							if (spacer.TagRange.Tag != null) {
								if (spacer.TagRange.Tag.Key != null) {
									if (this.keySpacerMap == null) {
										this.keySpacerMap = new Dictionary<object, SpacerEntry>();
									}
									this.keySpacerMap.Add(spacer.TagRange.Tag.Key, spacer);
								}
							}
						}
					}
				}
				else
				{
					// Clear the property
					this.mySpacers = null;
				}
			}

			// Create a line text range that's relative to the provider
			this.lineTextRange = new QuaneniaSoftware.Text.TextRange(providerLineRange.StartOffset + startOffset + this.GetDocumentOffset(startOffset), providerLineRange.StartOffset + startOffset + this.GetDocumentOffset(startOffset + length));
		}
		
		/// <summary>
		/// Gets the baseline, in pixels, at which characters should be drawn relative to their top position.
		/// </summary>
		/// <value>
		/// The baseline, in pixels, at which characters should be drawn relative to their top position.
		/// </value>
		public double Baseline
		{
			get
			{
				return this.transform.TopMargin + this.myTextBaseline;
			}
		}

		private IList<TextBounds> calculateVirtualSpaceRange(Rect viewBounds, Range relativeLineOffsetRange, bool extendToEndOfView) {
			List<TextBounds> result = new List<TextBounds>();

			if (relativeLineOffsetRange.Length == 0) {
				// Form a caret rectangle
				double distance = this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(relativeLineOffsetRange.Min, 0));
				result.Add(new TextBounds(viewBounds.Left + distance, viewBounds.Top, 0, viewBounds.Height, FlowDirection.LeftToRight));
				return result;
			}

			TextBounds lastRect = new TextBounds(0, 0, 0, 0, FlowDirection.LeftToRight);

			// Get actual end point
			int formatLength = Math.Max(0, relativeLineOffsetRange.Length - ((extendToEndOfView) ? 1 : 0));
			if (formatLength > 0) {
				// Get the text bounds
				foreach (System.Windows.Media.TextFormatting.TextBounds textBounds in this.formattedTextLine.GetTextBounds(relativeLineOffsetRange.Min, formatLength)) {
					// Clone with corrected rectangle
					TextBounds lineBounds = new TextBounds(viewBounds.Left + textBounds.Rectangle.Left, viewBounds.Top, textBounds.Rectangle.Width, viewBounds.Height, textBounds.FlowDirection);

					if ((lastRect.Width > 0) && (lastRect.MergeWith(lineBounds))) {
						// Consolidate with last rect
						result[result.Count - 1] = lastRect;
					}
					else {
						result.Add(lineBounds);
						lastRect = lineBounds;
					}
				}
			}

			if (!extendToEndOfView)
				return result;

			// Determine the width of the line end
			double spaceWidth = 8;
			IList<TextSpan<TextRun>> textRunSpans = this.formattedTextLine.GetTextRunSpans();
			if ((textRunSpans != null) && (textRunSpans.Count > 0)) {
				TextSpan<TextRun> lastSpan = textRunSpans[textRunSpans.Count - 1];
				if (lastSpan != null) {
					TextEndOfLine endOfLine = lastSpan.Value as TextEndOfLine;
					if (endOfLine != null) {
						TextFormattingRunProperties properties = endOfLine.Properties as TextFormattingRunProperties;
						if (properties != null) spaceWidth = properties.SpaceSize.Width;
					}
				}
			}

			double endOfLineDistance = viewBounds.Left + this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(Math.Max(0, relativeLineOffsetRange.Max - 1), 0));
			TextBounds endOfLineBounds = new TextBounds(endOfLineDistance, viewBounds.Top, spaceWidth, viewBounds.Height, FlowDirection.LeftToRight);

			if ((lastRect.Width > 0) && (lastRect.MergeWith(endOfLineBounds))) {
				// Consolidate with last rect
				result[result.Count - 1] = lastRect;
			}
			else {
				result.Add(endOfLineBounds);
			}

			return result;
		}

		private int calculateTextOffsetFromDistance(double distance)
		{
			// Figure out a character position
			return this.formattedTextLine.GetCharacterHitFromDistance(distance).FirstCharacterIndex;
		}

		/// <summary>
		/// Offsets the text range of the <see cref="TextViewLineLayout"/> instance.
		/// </summary>
		/// <param name="offset">The offset value.</param>
		public void ShiftOffsets(int offset) {
			// It doesn't matter that spacers are affected, because we rely on the calling code to maintain the absolute
			// range of the owning view line and use the spacers relative to it
			this.lineTextRange = new QuaneniaSoftware.Text.TextRange(this.lineTextRange.StartOffset + offset, this.lineTextRange.EndOffset + offset);
		}

		/// <summary>
		/// Releases the memory used by this object.
		/// </summary>
		/// <param name="disposing">
		/// <see langword="true"/> if managed memory should be released; <see langword="false"/> if only unmanaged memory should be released.
		/// </param>
		protected override void Dispose(bool disposing) {
			if (disposing)
			{
				if (this.backgroundVisual != null)
				{
					this.backgroundVisual.Dispose();
					this.backgroundVisual = null;
				}
				if (this.foregroundVisual != null)
				{
					this.foregroundVisual.Dispose();
					this.foregroundVisual = null;
				}
				if (this.formattedTextLine != null)
				{
					this.formattedTextLine.Dispose();
					this.formattedTextLine = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the offset of the last character that is included in the range.
		/// </summary>
		/// <value>The offset of the last character that is included in the range.</value>
		public int EndOffset
		{
			get
			{
				return this.lineTextRange.EndOffset;
			}
		}

		/// <summary>
		/// Returns the bounds of the line.
		/// </summary>
		/// <returns>
		/// The bounds of the line.
		/// </returns>
		public Rect GetLineRect() {
			TextViewLineLayout.TextViewLineVisual visual = this.VisualForeground;
			Size size = this.Size;
			return new Rect(0, visual.Y, size.Width, size.Height);
		}

		/// <summary>
		/// Gets the bounds of the character at an offset.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> that the bounds are being queried from.</param>
		/// <param name="startOffset">The offset of the character.</param>
		/// <param name="length">The number of virtual characters beyond the offset.</param>
		/// <returns>
		/// A <see cref="TextBounds"/> representing the character in pixel units.
		/// </returns>
		/// <exception cref="ArgumentException">
		/// <para>The bounds cannot be retrieved because they don't exist.</para>
		/// </exception>
		public TextBounds GetCharacterBounds(ITextView view, int startOffset, int length) {
			// Visible rectangle
			Rect viewBounds = this.GetLineRect();
			if (viewBounds.IsEmpty)
				return TextBounds.Empty;

			// Bounds-check the arguments
			startOffset = Math.Max(this.lineTextRange.StartOffset, Math.Min(this.lineTextRange.EndOffset - (this.hasHardLineBreak && (length > 0) ? 1 : 0), startOffset));

			// Offset is relative to the line
			int relativeStartOffset = this.GetRelativeOffset(startOffset);

			// Check if virtual space line break is desired
			bool isExtended = false;
			if (this.hasHardLineBreak) {
				isExtended = relativeStartOffset + 1 == this.mySourceTextRange.Max;
			}

			IList<TextBounds> result = this.calculateVirtualSpaceRange(viewBounds, new Range(relativeStartOffset, relativeStartOffset + 1), isExtended);
			if (result.Count <= 0)
				throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, QuaneniaSoftware.Products.SyntaxEditor.SR.GetString(QuaneniaSoftware.Products.SyntaxEditor.SRName.ExUnableToRetrieveTextBoundsForOffset), startOffset));

			TextBounds bounds = result[0];
			if (length > 0) {
				double spaceWidth = view.SyntaxEditor.SpaceWidth;
				bounds = new TextBounds(bounds.Right + ((length - 1) * spaceWidth), bounds.Y, bounds.Width, bounds.Height, bounds.FlowDirection);
			}

			return bounds;
		}

		/// <summary>
		/// Returns the bounds of the spacer with a key.
		/// </summary>
		/// <param name="key">The spacer key whose bounds should be returned.</param>
		/// <returns>
		/// The <see cref="TextBounds"/> representing the spacer in pixel units.
		/// </returns>
		public TextBounds GetBoundsForTag(object key) {
			SpacerEntry spacerInfo = null;
			if (this.keySpacerMap != null)
			{
				if (this.keySpacerMap.TryGetValue(key, out spacerInfo)) {
					Rect viewBounds = this.GetLineRect();
					if (viewBounds.IsEmpty == false) {
						IList<TextBounds> bounds = this.calculateVirtualSpaceRange(viewBounds, new Range(spacerInfo.Offset, spacerInfo.Offset + 1), false);
						if (bounds.Count > 0) return bounds[0];
					}
				}
			}
			return TextBounds.Empty;
		}
		
		/// <summary>
		/// Gets the intra-line spacer that exists at a specified offset.
		/// </summary>
		/// <param name="offset">The text offset.</param>
		/// <returns>
		/// The intra-line spacer that exists at the specified <paramref name="offset"/>; or <see langword="null"/> if none exists.
		/// </returns>
		public TagSnapshotRange<IIntraTextSpacerTag> GetSpacerTagAtOffset(int offset) {
			SpacerEntry spacerInfo = null;
			if (this.intraLineSpacerOffsetMap != null)
			{
				if (this.intraLineSpacerOffsetMap.TryGetValue(offset, out spacerInfo)) {
					if ((spacerInfo.TagRange != null) && (spacerInfo.TagRange.Tag != null)) {
						return spacerInfo.TagRange;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the intra-line spacers of a tag type within this line.
		/// </summary>
		/// <typeparam name="T">The type of tag.</typeparam>
		/// <returns>The intra-line spacers whose tag is exactly of type <typeparamref name="T"/>.</returns>
		public IEnumerable<TagSnapshotRange<T>> GetSpacerTags<T>() where T : IIntraTextSpacerTag {
			if (this.mySpacers == null)
				yield break;

			foreach (SpacerEntry spacer in this.mySpacers) {
				TagSnapshotRange<IIntraTextSpacerTag> range = spacer.TagRange;
				if ((range != null) && (range.Tag != null) && (range.Tag.GetType() == typeof(T))) {
					yield return new TagSnapshotRange<T>(range.SnapshotRange, (T)(object)range.Tag);
				}
			}
		}
		
		/// <summary>
		/// Returns the bounds of a range within this line.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> instance in which the range resides.</param>
		/// <param name="range">The <see cref="QuaneniaSoftware.Text.TextRange"/> to convert.</param>
		/// <param name="startVirtualCharacters">The number of virtual characters before the range start.</param>
		/// <param name="endVirtualCharacters">The number of virtual characters before the range end.</param>
		/// <returns>
		/// The bounds representing the range.
		/// </returns>
		public IList<TextBounds> GetRangeBounds(ITextView view, QuaneniaSoftware.Text.TextRange range, int startVirtualCharacters, int endVirtualCharacters) {
			Rect viewBounds = this.GetLineRect();
			if (viewBounds.IsEmpty)
				return new List<TextBounds>(new TextBounds[] { TextBounds.Empty });

			// Get the intersection and the part that is relative to this line
			int selectionStartOffset = Math.Max(this.lineTextRange.StartOffset, Math.Min(this.lineTextRange.EndOffset - ((this.hasHardLineBreak && (startVirtualCharacters > 0)) ? 1 : 0), range.FirstOffset));
			int selectionEndOffset = Math.Max(this.lineTextRange.StartOffset, Math.Min(this.lineTextRange.EndOffset - ((this.hasHardLineBreak && (endVirtualCharacters > 0)) ? 1 : 0), range.LastOffset));
			QuaneniaSoftware.Text.TextRange fixedRange = new QuaneniaSoftware.Text.TextRange(selectionStartOffset, selectionEndOffset);

			// Create a container for the selection rectangles
			List<TextBounds> result = new List<TextBounds>();

			// Set a constrained selection range
			Range relativeRange = new Range(Math.Max(this.mySourceTextRange.Min, this.GetRelativeOffset(fixedRange.FirstOffset)), Math.Min(this.mySourceTextRange.Max, this.GetRelativeOffset(fixedRange.LastOffset)));

			// Check for whole line selection
			bool isExtended = false;
			if (this.hasHardLineBreak) {
				isExtended = (relativeRange.Max == this.mySourceTextRange.Max);
			}

			// Get selection rectangles from the WPF line based on this portion of the selection
			IList<TextBounds> textMetrics = this.calculateVirtualSpaceRange(viewBounds, relativeRange, isExtended);
			result.AddRange(textMetrics);

			if (result.Count > 0) {
				TextBounds lastBounds = result[result.Count - 1];
				double spaceWidth = view.SyntaxEditor.SpaceWidth;
				if (startVirtualCharacters > 0) {
					// The range lies in virtual space
					result[result.Count - 1] = new TextBounds(lastBounds.Right + (startVirtualCharacters * spaceWidth), lastBounds.Y, (endVirtualCharacters - startVirtualCharacters) * spaceWidth, lastBounds.Height, lastBounds.FlowDirection);
				}
				else if (endVirtualCharacters > 0) {
					// The range extends into virtual space
					result[result.Count - 1] = new TextBounds(lastBounds.X, lastBounds.Y, lastBounds.Width + (endVirtualCharacters * spaceWidth), lastBounds.Height, lastBounds.FlowDirection);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Gets whether the view line has a hard line break (as opposed to a soft line break).
		/// </summary>
		/// <value>
		/// A value indicating whether the view line has a hard line break.
		/// </value>
		public bool HasHardLineBreak
		{
			get
			{
				return this.hasHardLineBreak;
			}
		}
		
		/// <summary>
		/// Hit tests for the line offset at the specified distance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance in which the line resides.</param>
		/// <param name="distance">The horizontal distance to test.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use when referencing the view.</param>
		/// <returns>
		/// The line offset at the specified <paramref name="distance"/>; or <c>-1</c>, if the <paramref name="distance"/> does not reference a valid position.
		/// </returns>
		public int GetLocationOffset(IEditorView view, double distance, LocationToPositionAlgorithm algorithm) {
			// Adjust the position so it's relative to the view
			Point point = new Point(distance, this.VisualForeground.Y);

			// Figure out a character position
			int offset = this.calculateTextOffsetFromDistance(point.X);
			
			double before, after;
			switch (algorithm) {
				case LocationToPositionAlgorithm.BestFit:
					before = this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(offset, 0));
					after = this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(offset, 1));
					// Case where we want to move to the next character
					if (before < after) {
						if (point.X > before + (after - before) / 2) {
							offset++;
						}
					}
					else {
						if (point.X < after + (before - after) / 2) {
							offset++;
						}
					}
					break;
				case LocationToPositionAlgorithm.Absolute:
					before = this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(offset, 0));
					after = this.formattedTextLine.GetDistanceFromCharacterHit(new CharacterHit(offset, 1));
					if (point.X > Math.Max(before, after)) {
						if ((this.hasHardLineBreak) && (point.X < Math.Max(before, after) + view.SyntaxEditor.SpaceWidth)) {
							return offset + 1;
						}
						return -1;
					}
					break;
			}
			return offset;
		}

		/// <summary>
		/// Hit tests for the text offset at the specified distance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance in which the line resides.</param>
		/// <param name="distance">The horizontal distance to test.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use when referencing the view.</param>
		/// <returns>
		/// The offset at the specified <paramref name="distance"/>; or <c>-1</c>, if the <paramref name="distance"/> does not reference a valid position.
		/// </returns>
		public int GetClampedOffset(IEditorView view, double distance, LocationToPositionAlgorithm algorithm) {
			// Get the internal hit test result
			int offset = this.GetLocationOffset(view, distance, algorithm);
			if (offset != -1) return this.GetDocumentOffset(Math.Min(offset, this.mySourceTextRange.Max - 1));
			return -1;
		}
		
		/// <summary>
		/// Hit tests for the text position at the specified distance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance in which the line resides.</param>
		/// <param name="distance">The horizontal distance to test.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use when referencing the view.</param>
		/// <param name="virtualSpacePointWithinLine">Whether virtual space past the line end is always allowed.</param>
		/// <returns>
		/// The <see cref="TextPosition"/> at the specified <paramref name="distance"/>; or <see cref="TextPosition.Empty"/>, if the <paramref name="distance"/> does not reference a valid position.
		/// </returns>
		internal TextPosition GetPositionAtLocation(IEditorView view, double distance, LocationToPositionAlgorithm algorithm, bool virtualSpacePointWithinLine) {
			// Check for virtual space
			if ((virtualSpacePointWithinLine) || (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled)) {
				Rect lineBounds = this.GetLineRect();
				if (distance >= lineBounds.Right) {
					// Account for virtual space
					double spaceWidth = view.SyntaxEditor.SpaceWidth;
					int virtualCharacters = (int)((distance - lineBounds.Right + ((algorithm == LocationToPositionAlgorithm.BestFit) ? spaceWidth / 2 : 0)) / spaceWidth);

					TextPosition position = view.OffsetToPosition(this.lineTextRange.EndOffset - ((this.hasHardLineBreak) ? 1 : 0));
					return new TextPosition(position.Line, position.Character + virtualCharacters);
				}
			}

			int offset = this.GetClampedOffset(view, distance, algorithm);
			if (offset != -1) return view.OffsetToPosition(offset);
			
			return TextPosition.Empty;
		}
		
		/// <summary>
		/// Maps a text offset from the original text buffer to this text view line.
		/// </summary>
		/// <param name="offset">The text offset to map.</param>
		/// <returns>The mapped text offset.</returns>
		public int GetRelativeOffset(int offset) {
			// Map to spacers
			int relativeOffset = this.mySourceTextRange.Min + offset - this.lineTextRange.StartOffset;

			if (this.mySpacers != null) {
				foreach (SpacerEntry spacer in this.mySpacers) {
					int spacerEndOffset = spacer.Offset + ((spacer.Length > 0) ? 1 : 0);
					if (spacerEndOffset <= relativeOffset) {
						relativeOffset -= spacer.LengthDifference;
					}
					else break;
				}
			}

			return relativeOffset;
		}

		/// <summary>
		/// Draws all required visuals.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> in which the visual is being displayed.</param>
		/// <param name="viewBounds">The <see cref="Rect"/> in which all rendering takes place.</param>
		public void RenderVisuals(ITextView view, Rect viewBounds) {
			TextViewLineLayout.TextViewLineVisual visual = this.VisualBackground;
			if (visual != null) visual.Render(view, viewBounds);
			visual = this.VisualForeground;
			if (visual != null) visual.Render(view, viewBounds);
		}
		
		/// <summary>
		/// Gets the layout size, in pixels.
		/// </summary>
		/// <value>
		/// The <see cref="Size"/>, in pixels, of the text layout.
		/// </value>
		public Size Size
		{
			get
			{	
				return new Size(this.mySize.Width, Math.Ceiling(this.transform.TopMargin + this.mySize.Height + this.transform.BottomMargin));
			}
		}
		
		/// <summary>
		/// Gets the offset of the first character that is included in the range.
		/// </summary>
		/// <value>The offset of the first character that is included in the range.</value>
		public int StartOffset
		{
			get
			{
				return this.lineTextRange.StartOffset;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="QuaneniaSoftware.Text.TextRange"/> associated with this instance.
		/// </summary>
		/// <value>
		/// The <see cref="QuaneniaSoftware.Text.TextRange"/> associated with this instance.
		/// </value>
		public QuaneniaSoftware.Text.TextRange TextRange {
			get {
				return this.lineTextRange;
			}
			set {
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Maps a text offset from this text view line to the original text buffer.
		/// </summary>
		/// <param name="offset">The text offset to map.</param>
		/// <returns>The mapped text offset.</returns>
		public int GetDocumentOffset(int offset) {
			// Map to spacers
			int relativeOffset = this.lineTextRange.StartOffset + (offset - this.mySourceTextRange.Min);

			if (this.mySpacers != null) {
				foreach (SpacerEntry spacer in this.mySpacers) {
					int spacerEndOffset = spacer.Offset + ((spacer.Length > 0) ? 1 : 0);
					if (spacerEndOffset <= offset) {
						relativeOffset += spacer.LengthDifference;
					}
					else break;
				}
			}

			return Math.Max(this.lineTextRange.StartOffset, relativeOffset);
		}

		/// <summary>
		/// Gets the range of characters affected by this text view line object.
		/// </summary>
		/// <value>
		/// The range of characters affected by this text view line object.
		/// </value>
		public Range TextSourceCharacterRange {
			get {
				return this.mySourceTextRange;
			}
		}
		
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="System.Object"/>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="System.Object"/>.</returns>
		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, QuaneniaSoftware.Products.SyntaxEditor.SR.GetString("TextViewLineLayout_ToStringFormat"), this.TextRange);
		}

		/// <summary>
		/// Gets or sets the <see cref="TextViewLineTransform"/> instance used by the <see cref="TextViewLineLayout"/> instance.
		/// </summary>
		/// <value>The <see cref="TextViewLineTransform"/> instance used by the <see cref="TextViewLineLayout"/> instance.</value>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public TextViewLineTransform Transform {
			get {
				return this.transform;
			}
			set {
				this.transform = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Visual"/> for the background.
		/// </summary>
		/// <value>
		/// The <see cref="Visual"/> for the background.
		/// </value>
		public TextViewLineLayout.TextViewLineVisual VisualBackground {
			get {
				if (this.backgroundVisual == null)
				{
					if (this.myLayoutOptions.Count > 0) {
						this.backgroundVisual = new TextViewLineLayout.TextBackgroundVisual(this);
					}
				}
				return this.backgroundVisual;
			}
		}

		/// <summary>
		/// Gets the <see cref="Visual"/> for the foreground.
		/// </summary>
		/// <value>
		/// The <see cref="Visual"/> for the foreground.
		/// </value>
		public TextViewLineLayout.TextViewLineVisual VisualForeground {
			get {
				if (this.foregroundVisual == null)
				{
					this.foregroundVisual = new TextViewLineLayout.TextForegroundVisual(this);
				}
				return this.foregroundVisual;
			}
		}
		
		/// <summary>
		/// Gets the word wrap index of the view line within a wrapped source code line.
		/// </summary>
		/// <value>
		/// The word wrap index of the view line within a wrapped source code line.
		/// </value>
		public int WordWrapIndex {
			get {
				return this.myWordWrapIndex;
			}
		}

		
		#region TextViewLineVisual
		
		/// <summary>
		/// Represents a visual object for an <see cref="TextViewLineLayout"/> instance.
		/// </summary>
		internal abstract class TextViewLineVisual : DrawingVisual, IDisposable {
			internal TextViewLineLayout OwnerLayout;
		
			/// <summary>
			/// Initializes a new instance of the TextViewLineVisual class.
			/// </summary>
			/// <param name="owner">The <see cref="TextViewLineLayout"/> that owns this instance.</param>
			protected TextViewLineVisual(TextViewLineLayout owner) {
				this.OwnerLayout = owner;

				// Create a translate transform
				this.Transform = new TranslateTransform(0, 0);
				this.Transform.Freeze();
			}
			
			/// <summary>
			/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
			/// </summary>
			public void Dispose() {
				this.OwnerLayout = null;
				System.GC.SuppressFinalize(this);
			}
			
			/// <summary>
			/// Performs the actual rendering of the visual.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> in which the visual is being displayed.</param>
			/// <param name="viewBounds">The <see cref="Rect"/> in which all rendering takes place.</param>
			public abstract void Render(ITextView view, Rect viewBounds);
			
			/// <summary>
			/// Gets or sets the vertical offset, in pixels, of the visual relative to the top of the <see cref="ITextView" /> in which it resides.
			/// </summary>
			/// <value>
			/// The vertical offset, in pixels, of the visual relative to the top of the <see cref="ITextView" /> in which it resides.
			/// </value>
			public double Y {
				get {
					return ((TranslateTransform)this.Transform).Y;
				}
				set {
					this.Transform = new TranslateTransform(0, value);
					this.Transform.Freeze();
				}
			}
		}
		
		#endregion
		#region TextBackgroundVisual

		/// <summary>
		/// Represents a visual object for range backgrounds.
		/// </summary>
		internal class TextBackgroundVisual : TextViewLineLayout.TextViewLineVisual {
			private bool hasRendered;

			/// <summary>
			/// Initializes a new instance of the TextBackgroundVisual class.
			/// </summary>
			/// <param name="owner">The <see cref="TextViewLineLayout"/> that owns this instance.</param>
			internal TextBackgroundVisual(TextViewLineLayout owner) : base(owner) {
			}
			
			/// <summary>
			/// Performs the actual rendering of the visual.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> in which the visual is being displayed.</param>
			/// <param name="viewBounds">The <see cref="Rect"/> in which all rendering takes place.</param>
			public override void Render(ITextView view, Rect viewBounds) {
				if (this.OwnerLayout == null) return;
				if ((this.OwnerLayout.formattedTextLine == null) || (this.hasRendered)) return;
				if (this.OwnerLayout.formattedTextLine.WidthIncludingTrailingWhitespace < viewBounds.Left) return;

				LayoutOptions highlights = this.OwnerLayout.myLayoutOptions;
				if (highlights != null) {
					// Find the first range that may touch this line
					int index = highlights.FindIndex(this.OwnerLayout.StartOffset);
					if (index < 0)
						index = ~index;

					if ((index < highlights.Count) && (highlights[index].TextRange.StartOffset < this.OwnerLayout.EndOffset)) {
						Rect lineBounds = new Rect(new Point(0, 0), this.OwnerLayout.Size);
						DrawingContext context = this.RenderOpen();

						// Draw background objects
						while (index < highlights.Count) {
							QuaneniaSoftware.Text.TextRange highlightRange = highlights[index].TextRange;
							if (highlightRange.StartOffset >= this.OwnerLayout.EndOffset)
								break;

							IList<TextBounds> bounds = this.OwnerLayout.calculateVirtualSpaceRange(lineBounds, new Range(this.OwnerLayout.GetRelativeOffset(Math.Max(this.OwnerLayout.StartOffset, highlightRange.StartOffset)), this.OwnerLayout.GetRelativeOffset(Math.Min(this.OwnerLayout.EndOffset, highlightRange.EndOffset))), true);
							if (bounds != null) {
								foreach (TextBounds textBounds in bounds) {
									context.DrawRectangle(highlights[index].GetStyle().Background, null, textBounds.Rect);
								}
							}
							index++;
						}

						// Close
						context.Close();
					}
				}

				this.hasRendered = true;
			}
		}

		#endregion
		#region TextForegroundVisual
		
		/// <summary>
		/// Represents a visual object for foreground text.
		/// </summary>
		internal class TextForegroundVisual : TextViewLineLayout.TextViewLineVisual {
			private bool hasRendered;
			
			/// <summary>
			/// Initializes a new instance of the TextForegroundVisual class.
			/// </summary>
			/// <param name="owner">The <see cref="TextViewLineLayout"/> that owns this instance.</param>
			internal TextForegroundVisual(TextViewLineLayout owner) : base(owner) {
			}
			
			/// <summary>
			/// Renders the visible whitespace.
			/// </summary>
			/// <param name="context">The <see cref="DrawingContext"/> to use for drawing.</param>
			/// <param name="view">The <see cref="ITextView"/> in which the visual is being displayed.</param>
			/// <param name="viewBounds">The <see cref="Rect"/> in which all rendering takes place.</param>
			/// <param name="textLine">The <see cref="TextLine"/> being rendered.</param>
			/// <param name="index">The index of the char that starts the line.</param>
			/// <param name="left">The x-position of the left edge of the line.</param>
			private static void drawVisibleWhitespace(DrawingContext context, ITextView view, Rect viewBounds, TextLine textLine, int index, double left) {
				int runTextOffset = 0;

				// Get all spans (each text run)
				IList<TextSpan<TextRun>> textRunList = textLine.GetTextRunSpans();
				if (textRunList == null)
					return;

				Brush brush = view.SyntaxEditor.VisibleWhitespaceForeground;
				if (brush == null)
					return;

				// Enumerate runs
				StringTextRun lastRun = null;
				int runIndex = 0;
				foreach (TextSpan<TextRun> textRun in textRunList) {
					StringTextRun run = textRun.Value as StringTextRun;
					if (run != null) {
						if (!object.ReferenceEquals(run, lastRun)) {
							lastRun = run;
							runIndex = 0;
						}

						// Enumerate characters in this run
						string runText = run.Text;
						int runLength = runText.Length;
						for (int charIndex = runIndex; charIndex < runLength; charIndex++) {
							if (runTextOffset + charIndex >= textLine.Length)
								break;

							runIndex++;
							char ch = runText[charIndex];
							if (ch == '\t') {
								// Figure out a line
								double lineStartLeft = Math.Round(left + textLine.GetDistanceFromCharacterHit(new CharacterHit(index + charIndex, 0)));
								double lineEndLeft = Math.Round(left + textLine.GetDistanceFromCharacterHit(new CharacterHit(index + charIndex, 1)));

								// Draw an arrow
								double height = Math.Round(viewBounds.Top + ((viewBounds.Height - 2) / 2)) + 0.5;
								Pen pen = new Pen(brush, 1);
								context.DrawLine(pen, new Point(lineStartLeft + 1, height), new Point(lineEndLeft - 1, height));
								pen = new Pen(brush, 0.75);
								context.DrawLine(pen, new Point(lineEndLeft - 1, height + 0.5), new Point(lineEndLeft - 4.5, height - 3.5));
								context.DrawLine(pen, new Point(lineEndLeft - 1, height - 0.5), new Point(lineEndLeft - 4.5, height + 3.5));
							}
							else if ((ch == ' ') || (ch == '\u00A0')) {
								// Figure out rectangle
								double startLeft = Math.Round(left + textLine.GetDistanceFromCharacterHit(new CharacterHit(index + charIndex, 0)));
								double endLeft = Math.Round(left + textLine.GetDistanceFromCharacterHit(new CharacterHit(index + charIndex, 1)));

								// Center it
								context.DrawRectangle(brush, null, new Rect(startLeft + Math.Round((Math.Max(0, endLeft - startLeft) - 2) / 2), Math.Round(viewBounds.Top + ((viewBounds.Height - 2) / 2)), 2, 2));
							}
						}
					}

					runTextOffset += textRun.Length;
					index += textRun.Length;
				}
			}
			
			/// <summary>
			/// Performs the actual rendering of the visual.
			/// </summary>
			/// <param name="view">The <see cref="ITextView"/> in which the visual is being displayed.</param>
			/// <param name="viewBounds">The <see cref="Rect"/> in which all rendering takes place.</param>
			public override void Render(ITextView view, Rect viewBounds) {
				if (this.OwnerLayout == null) return;

				TextLine textLine = this.OwnerLayout.formattedTextLine;
				if ((textLine == null) || (this.hasRendered)) return;
				if (textLine.WidthIncludingTrailingWhitespace < viewBounds.Left) return;

				// Render formatted text line at proper position in foreground
				DrawingContext drawingContext = this.RenderOpen();
				textLine.Draw(drawingContext, new Point(0, this.OwnerLayout.Baseline - textLine.Baseline), InvertAxes.None);

				if (view.ViewLineFormattingOptions.IsWhitespaceVisible) {
					drawVisibleWhitespace(drawingContext, view, new Rect(new Point(0, 0), this.OwnerLayout.Size), textLine, this.OwnerLayout.TextSourceCharacterRange.Min, 0);
				}

				drawingContext.Close();

				this.hasRendered = true;
			}
		}
		
		#endregion

	}
}
