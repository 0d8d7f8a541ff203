namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	
	#region Imports

	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Undo;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
	using System.Windows;

	#endregion

	/// <summary>
	/// Represents a concrete implementation of <see cref="ITextViewLine"/>.
	/// </summary>
	internal abstract class TextViewLine : ITextViewLine
	{

		// Member variables
		private QuaneniaSoftware.Text.TextPosition endPosition = QuaneniaSoftware.Text.TextPosition.Empty;
		private int firstNonWhitespaceCharacterIndex = int.MaxValue;
		private TextViewLineChange change;
		private TextViewLineLayout layout;
		private double translationY = 0f;
		private QuaneniaSoftware.Text.TextPosition startPosition = QuaneniaSoftware.Text.TextPosition.Empty;
		private ITextView viewCore;
		
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLine"/> class.
		/// </summary>
		/// <param name="viewCore">The <see cref="ITextView"/> to which the line belongs.</param>
		/// <param name="layout">The <see cref="TextViewLineLayout"/> for composing the line.</param>
		public TextViewLine(ITextView viewCore, TextViewLineLayout layout)
		{
			this.viewCore = viewCore;

			this.layout = layout;
		}

		#endregion
		
		#region Baseline

		/// <summary>
		/// Gets the distance from the top of a line to its baseline.
		/// </summary>
		/// <value>A <see cref="double"/> indicating the distance from the top of a line to its baseline.</value>
		public double Baseline => layout.Baseline;

		#endregion
		
		#region Bounds

		/// <summary>
		/// Gets the bounds for the line.
		/// </summary>
		/// <value>The <see cref="Rect"/> representing the line bounds.</value>
		public Rect Bounds => layout.GetLineRect();

		#endregion
		
		#region Change

		/// <summary>
		/// Gets the <see cref="TextViewLineChange"/> indicating the type of change that led to this line the current instance representing,
		/// or <see cref="TextViewLineChange.None"/> if this line has not changed.
		/// </summary>
		/// <value>A <see cref="TextViewLineChange"/> indicating the type of change that led to this line the current instance representing,
		/// or <see cref="TextViewLineChange.None"/> if this line has not changed.</value>
		public TextViewLineChange Change
		{
			get => change;
			internal set
			{
				change = value;
				InvalidateCache();
			}
		}

		#endregion
		
		#region CharacterCount

		/// <summary>
		/// Gets the number of visual characters that exist on the line not including the
		/// line terminator.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the number of visual characters that exist on the line not including the
		/// line terminator.</value>
		public int CharacterCount
		{
			get => Layout.TextSourceCharacterRange.Length - (HasHardLineBreak ? 1 : 0);
		}

		#endregion
		
		#region CharacterIndexToOffset

		/// <summary>
		/// Returns the zero-based offset relative to the start of the document that corresponds to the character index.
		/// </summary>
		/// <param name="characterIndex">The character index to translate.</param>
		/// <returns>An <see cref="Int32"/> representing the zero-based offset relative to the start of the document.</returns>
		public int CharacterIndexToOffset(int characterIndex)
		{
			characterIndex = Math.Max(0, Math.Min(CharacterCount, characterIndex));
			return Layout.GetDocumentOffset(Layout.TextSourceCharacterRange.Min + characterIndex);
		}

		#endregion

		#region CharacterIndexToPosition

		/// <summary>
		/// Returns the <see cref="QuaneniaSoftware.Text.TextPosition"/> that corresponds to the character index.
		/// </summary>
		/// <param name="characterIndex">The character index to translate.</param>
		/// <returns>A <see cref="QuaneniaSoftware.Text.TextPosition"/> that corresponds to the character index.</returns>
		public QuaneniaSoftware.Text.TextPosition CharacterIndexToPosition(int characterIndex)
		{
			QuaneniaSoftware.Text.TextPosition position = this.EndPosition;
			int charDifference = characterIndex - this.CharacterCount;
			if (charDifference <= 0)
			{
				int offset = this.CharacterIndexToOffset(characterIndex);
				return ViewCore.OffsetToPosition(offset);
			}
			return new QuaneniaSoftware.Text.TextPosition(position.Line, position.Character + charDifference);
		}

		#endregion
		
		#region EndPosition

		/// <summary>
		/// Gets the exclusive <see cref="QuaneniaSoftware.Text.TextPosition"/> the line ends at.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextPosition"/> representing the position the line ends at.</value>
		public QuaneniaSoftware.Text.TextPosition EndPosition
		{
			get
			{
				if (this.endPosition.IsEmpty)
					this.endPosition = ViewCore.OffsetToPosition(this.EndOffset);
				return this.endPosition;
			}
		}

		#endregion

		#region EndOffset

		/// <summary>
		/// Gets the zero-based exclusive end offset, relative to the start of the document, not including any line terminator.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the zero-based exclusive end offset, relative to the start of the document, not including any line terminator.</value>
		public int EndOffset
		{
			get => Layout.EndOffset - (HasHardLineBreak ? 1 : 0);
		}
		
		#endregion
		
		#region EndOffsetIncludingLineTerminator

		/// <summary>
		/// Gets the zero-based exclusive end offset, relative to the start of the document, including line terminator.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the zero-based exclusive end offset, relative to the start of the document, including line terminator.</value>
		public int EndOffsetIncludingLineTerminator
		{
			get => Layout.EndOffset - (Layout.EndOffset - 1 == ViewCore.CurrentSnapshot.Length ? 1 : 0);
		}
		
		#endregion
		
		#region FirstNonWhitespaceCharacterIndex

		/// <summary>
		/// Gets the character index of the first non-whitespace character of the line.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the character index of the first non-whitespace character of the line.</value>
		public int FirstNonWhitespaceCharacterIndex
		{
			get
			{
				UpdateFirstNonWhitespaceCharacterIndexLazy();
				return firstNonWhitespaceCharacterIndex;
			}
		}
		#endregion
		
		#region FirstNonWhitespaceOffset

		/// <summary>
		/// Gets the zero-based offset, relative to the start of the document, of the first non-whitespace character of the line.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the zero-based offset, relative to the start of the document, of the first non-whitespace character of the line.</value>
		public int FirstNonWhitespaceOffset => CharacterIndexToOffset(this.FirstNonWhitespaceCharacterIndex);
		
		#endregion
		
		#region GetCharacterBounds

		/// <summary>
		/// Returns the bounds of a line character at the specified offset.
		/// </summary>
		/// <param name="offset">The zero-based offset of the character (relative to the start of the document).</param>
		/// <returns>A <see cref="TextBounds"/>.</returns>
		public TextBounds GetCharacterBounds(int offset)
		{
			var result = Layout.GetCharacterBounds(ViewCore, offset, 0);
			if (Visibility == TextViewLineVisibility.Hidden)
				result.IsYValid = false;
			
			return result;
		}
		
		#endregion
		
		#region GetCharacterBounds (Position)

		/// <summary>
		/// Returns the bounds of a line character at the specified <see cref="QuaneniaSoftware.Text.TextPosition"/>.
		/// </summary>
		/// <param name="position">The zero-based document position of the bounds.</param>
		/// <returns>A <see cref="TextBounds"/>.</returns>
		public TextBounds GetCharacterBounds(QuaneniaSoftware.Text.TextPosition position)
		{
			var endPos = EndPosition;
			var characterDifference = (position > endPos ? position.Character - endPos.Character : 0);

			var offset = ViewCore.PositionToOffset(position);
			var result = Layout.GetCharacterBounds(ViewCore, offset, characterDifference);
			if (Visibility == TextViewLineVisibility.Hidden)
				result.IsYValid = false;

			return result;
		}
		
		#endregion
		
		#region GetCharacterColumn

		/// <summary>
		/// Returns the zero-based column at the specified offset, relative to the start of the line.
		/// </summary>
		/// <param name="offset">The zero-based offset of the character (relative to the start of the document).</param>
		/// <returns>A zero-based column.</returns>
		public int GetCharacterColumn(int offset)
		{
			return (int)Math.Round(this.GetCharacterBounds(offset).X / Math.Max(1, ViewCore.SyntaxEditor.RenderingCache.DefaultTextRunProperties.CharacterSize.Width));
		}
		
		#endregion
		
		#region GetCharacterColumn (Position)

		/// <summary>
		/// Returns the zero-based column at the specified <see cref="QuaneniaSoftware.Text.TextPosition"/>.
		/// </summary>
		/// <param name="position">The zero-based <see cref="QuaneniaSoftware.Text.TextPosition"/> of the character.</param>
		/// <returns>A zero-based column.</returns>
		public int GetCharacterColumn(QuaneniaSoftware.Text.TextPosition position)
		{
			if (position > this.EndPosition)
				return GetCharacterColumn(ViewCore.PositionToOffset(position)) + (position.Character - this.EndPosition.Character);
			else
				return GetCharacterColumn(ViewCore.PositionToOffset(position));
		}

		#endregion

		#region GetIntraTextSpacerBounds

		/// <summary>
		/// Gets the bounds for the intra-text spacer associated with the specified <see cref="object"/> key, relative to the top/left of the line.
		/// </summary>
		/// <param name="tagKey">The <see cref="object"/> key of the intra-text spacer whose bounds are being returned.</param>
		/// <returns>A <see cref="TextBounds"/>.</returns>
		public TextBounds GetIntraTextSpacerBounds(object tagKey)
		{
			if (tagKey == null)
				throw new ArgumentNullException("tagKey");
			
			return Layout.GetBoundsForTag(tagKey);
		}

		#endregion

		#region GetIntraTextSpacerTag
		
		/// <summary>
		/// Gets the <see cref="IIntraTextSpacerTag"/> hosted at the specified character index.
		/// </summary>
		/// <param name="characterIndex">The character index at which the tag is hosted.</param>
		/// <returns>The <see cref="IIntraTextSpacerTag"/> hosted at the specified character index.</returns>
		public TagSnapshotRange<IIntraTextSpacerTag> GetIntraTextSpacerTag(int characterIndex)
		{
			return Layout.GetSpacerTagAtOffset(characterIndex);
		}
		
		#endregion

		#region GetIntraTextSpacerTags
		
		/// <summary>
		/// Gets the collection of <see cref="IIntraTextSpacerTag"/> items hosted in the line that are relative to the specified start position.
		/// </summary>
		/// <typeparam name="TTag">A class that implements <see cref="IIntraTextSpacerTag"/>.</typeparam>
		/// <returns>The collection of <i>TTag</i> items hosted in the line that are relative to the specified start position.</returns>
		public IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag : IIntraTextSpacerTag
		{
			foreach (var tagRange in Layout.GetSpacerTags<TTag>())
				yield return tagRange;
		}
		
		#endregion

		#region GetTextBounds

		/// <summary>
		/// Returns the bounds of the all characters in the specified range.  A returned <see cref="TextBounds"/> will have an
		/// <see cref="TextBounds.IsYValid"/> property set to <c>false</c> if it represents a character on a different line than
		/// where it started.
		/// </summary>
		/// <param name="textRange">The <see cref="QuaneniaSoftware.Text.TextRange"/> of the bounds.</param>
		/// <returns>
		/// A list of <see cref="TextBounds"/>.
		/// </returns>
		public IList<TextBounds> GetTextBounds(TextRange textRange)
		{
			var endCharacterDifference = (textRange.IsZeroLength && (textRange.StartOffset == ViewCore.CurrentSnapshot.Length) ? 1 : 0);
			var result = Layout.GetRangeBounds(ViewCore, textRange, 0, endCharacterDifference);

			if (Visibility == TextViewLineVisibility.Hidden)
			{
				for (var i = 0; i < result.Count; i++)
				{
					var currentResult = result[i];
					currentResult.IsYValid = false;
					result[i] = currentResult;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the bounds of the all characters in the specified range.  A returned <see cref="TextBounds"/> will have an
		/// <see cref="TextBounds.IsYValid"/> property set to <c>false</c> if it represents a character on a different line than
		/// where it started.
		/// </summary>
		/// <param name="positionRange">The <see cref="QuaneniaSoftware.Text.TextPositionRange"/> of the bounds.</param>
		/// <returns>A list of <see cref="TextBounds"/>.</returns>
		public IList<TextBounds> GetTextBounds(QuaneniaSoftware.Text.TextPositionRange positionRange)
		{
			var startCharacterIndex = PositionToCharacterIndex(positionRange.StartPosition);
			var endCharacterIndex = PositionToCharacterIndex(positionRange.EndPosition);
			var characterCount = CharacterCount;

			var result = Layout.GetRangeBounds(ViewCore, new TextRange(CharacterIndexToOffset(startCharacterIndex), CharacterIndexToOffset(endCharacterIndex)), Math.Max(0, startCharacterIndex - characterCount), Math.Max(0, endCharacterIndex - characterCount));
			
			if (Visibility == TextViewLineVisibility.Hidden)
			{
				for (var i = 0; i < result.Count; i++)
				{
					var currentResult = result[i];
					currentResult.IsYValid = false;
					result[i] = currentResult;
				}
				return result;
			}

			return result;
		}

		#endregion

		#region HasHardLineBreak

		/// <summary>
		/// Gets a value indicating whether the end of the line has a hard line break.
		/// </summary>
		/// <value><c>true</c> if the end of the line has a hard line break; otherwise, <c>false</c>.</value>
		public bool HasHardLineBreak => layout.HasHardLineBreak;

		#endregion
		
		#region IndentAmount

		/// <summary>
		/// Gets the column that represents the amount of indentation on the line.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the column that represents the amount of indentation on the line.</value>
		public int IndentAmount
		{
			get
			{
				var firstNonWhitespaceOffset = CharacterIndexToOffset(FirstNonWhitespaceCharacterIndex);
				return GetCharacterColumn(firstNonWhitespaceOffset);
			}
		}
		#endregion
		
		#region IsFirstLine

		/// <summary>
		/// Gets whether this line is the first line in the document.
		/// </summary>
		/// <value><see langword="True"/> if this line is the first line in the document; otherwise, <see langword="false"/>.</value>
		public bool IsFirstLine => StartOffset == 0;

		#endregion
		
		#region IsLastLine

		/// <summary>
		/// Gets whether this line is the last line in the document.
		/// </summary>
		/// <value><see langword="True"/> if this line is the last line in the document; otherwise, <see langword="false"/>.</value>
		public bool IsLastLine => EndOffset == ViewCore.CurrentSnapshot.Length;

		#endregion
		
		#region OffsetToCharacterIndex

		/// <summary>
		/// Returns the character index given the zero-based offset relative to the start of the document.  If the offset is before the start
		/// of the line, a index of 0 is returned.  If the offset is after the end of the line, an index of <see cref="P:QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine.CharacterCount"/> is returned.
		/// </summary>
		/// <param name="offset">The offset to translate.</param>
		/// <returns>The character index for the specified zero-based offset relative to the start of the document.</returns>
		public int OffsetToCharacterIndex(int offset)
		{
			offset = Math.Max(Layout.StartOffset, Math.Min(Layout.EndOffset, offset));
			return Layout.GetRelativeOffset(offset) - Layout.TextSourceCharacterRange.Min;
		}

		#endregion

		#region PositionRange

		/// <summary>
		/// Gets the <see cref="QuaneniaSoftware.Text.TextPositionRange"/> the line exists on.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextPositionRange"/> representing the document positions the line exists on.</value>
		public QuaneniaSoftware.Text.TextPositionRange PositionRange => new QuaneniaSoftware.Text.TextPositionRange(this.StartPosition, this.EndPosition);
		
		#endregion
		
		#region PositionToCharacterIndex

		/// <summary>
		/// Returns the zero-based character index, relative to the start of the line, using the <see cref="QuaneniaSoftware.Text.TextPosition"/>.
		/// </summary>
		/// <param name="position">The <see cref="QuaneniaSoftware.Text.TextPosition"/> of the character.</param>
		/// <returns>A zero-based character index.</returns>
		public int PositionToCharacterIndex(QuaneniaSoftware.Text.TextPosition position)
		{
			var endPosition = this.EndPosition;
			var positionOverflow = (position > endPosition ? position.Character - endPosition.Character : 0);
			return OffsetToCharacterIndex(ViewCore.PositionToOffset(position)) + positionOverflow;
		}

		#endregion

		#region Save Point
		
		/// <summary>
		/// Gets the <see cref="SavePointChangeType"/> indicating the change type with regard to save points.
		/// </summary>
		/// <value>A <see cref="SavePointChangeType"/> indicating the change type with regard to save points.</value>
		public SavePointChangeType SavePointChangeType
		{
			get
			{
				if (ViewCore.SyntaxEditor.AreLineModificationMarksVisible)
					return ViewCore.SyntaxEditor.Document.UndoHistory.GetChangeTypeForLineRange(this.StartPosition.Line, this.EndPosition.Line);
				return SavePointChangeType.None;
			}
		}
		#endregion

		#region Size

		/// <summary>
		/// Gets the unclipped size of the line.
		/// </summary>
		/// <value>The unclipped <see cref="Size"/> of the line.</value>
		public Size Size => layout.Size;

		#endregion
		
		#region SnapshotRange

		/// <summary>
		/// Gets the <see cref="QuaneniaSoftware.Text.TextSnapshotRange"/> on which the line exists.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextSnapshotRange"/> representing the range the line exists on.</value>
		public QuaneniaSoftware.Text.TextSnapshotRange SnapshotRange => new QuaneniaSoftware.Text.TextSnapshotRange(ViewCore.CurrentSnapshot, this.TextRange);

		#endregion
		
		#region SnapshotRangeIncludingLineTerminator

		/// <summary>
		/// Gets the <see cref="QuaneniaSoftware.Text.TextSnapshotRange"/> on which the line exists, including the line terminator if the line ends with one.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextSnapshotRange"/> representing the range the line exists on, including the line terminator if the line ends with one.</value>
		public QuaneniaSoftware.Text.TextSnapshotRange SnapshotRangeIncludingLineTerminator => new QuaneniaSoftware.Text.TextSnapshotRange(ViewCore.CurrentSnapshot, this.TextRangeIncludingLineTerminator);

		#endregion
		
		#region StartPosition

		/// <summary>
		/// Gets the inclusive <see cref="QuaneniaSoftware.Text.TextPosition"/> the line starts at.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextPosition"/> representing the position the line starts at.</value>
		public QuaneniaSoftware.Text.TextPosition StartPosition
		{
			get
			{
				if (this.startPosition.IsEmpty)
					this.startPosition = ViewCore.OffsetToPosition(this.StartOffset);
				return this.startPosition;
			}
		}
		#endregion

		#region StartOffset

		/// <summary>
		/// Gets the zero-based inclusive start offset, relative to the start of the document.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the zero-based inclusive start offset, relative to the start of the document.</value>
		public int StartOffset => Layout.StartOffset;
		
		#endregion
		
		#region Text

		/// <summary>
		/// Gets or sets the text in the snapshot that composes the line.
		/// </summary>
		/// <value>A <see cref="String"/> representing the text in the snapshot that composes the line.</value>
		public string Text
		{
			get => ViewCore.CurrentSnapshot.GetSubstring(TextRange, LineTerminator.CarriageReturnNewline);
			set
			{
				ViewCore.SyntaxEditor.Document.ReplaceText(TextChangeTypes.TextReplacement, this.TextRange, value);
			}
		}
		
		#endregion
		
		#region TextRange

		/// <summary>
		/// Gets the range of text in the snapshot that composes the line not including
		/// the line terminator.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextRange"/> representing the range of text in the snapshot that composes the line not including the line terminator.</value>
		public QuaneniaSoftware.Text.TextRange TextRange
		{
			get => new QuaneniaSoftware.Text.TextRange(this.StartOffset, this.EndOffset);
		}
		#endregion

		#region TextRangeIncludingLineTerminator

		/// <summary>
		/// Gets the range of text in the snapshot that composes the line including the line terminator.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.TextRange"/> representing the range of text in the snapshot that composes the line including the line terminator.</value>
		public QuaneniaSoftware.Text.TextRange TextRangeIncludingLineTerminator => new QuaneniaSoftware.Text.TextRange(this.StartOffset, this.EndOffsetIncludingLineTerminator);
		#endregion
		
		#region ToString

		/// <summary>
		/// Returns the text value of the instance.
		/// </summary>
		/// <returns>The text value of the instance.</returns>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", this.TextRange);
		}
		#endregion
		
		#region TranslationY

		/// <summary>
		/// Gets or sets the <see cref="double"/> value representing the distance in pixels for the <see cref="Y"/>
		/// translation transformation.  This is generally used for animation purposes.
		/// </summary>
		/// <value>A <see cref="double"/> value representing the distance in pixels for the <see cref="Y"/>
		/// translation transformation.</value>
		public double TranslationY
		{
			get => translationY;
			internal set => translationY = value;
		}

		#endregion
		
		#region Visibility
		
		/// <summary>
		/// Gets the <see cref="TextViewLineVisibility"/> value indicating how visible the line is.
		/// </summary>
		/// <value>A <see cref="TextViewLineVisibility"/> value indicating how visible the line is.</value>
		public abstract TextViewLineVisibility Visibility { get; }

		#endregion
		
		#region ViewCore
		
		/// <summary>
		/// Gets the <see cref="ITextView"/> to which the line belongs.
		/// </summary>
		/// <value>The <see cref="ITextView"/> to which the line belongs.</value>
		internal ITextView ViewCore => viewCore;

		#endregion

		#region Layout
		/// <summary>
		/// Gets the <see cref="TextViewLineLayout"/> for composing the line.
		/// </summary>
		/// <value>The <see cref="TextViewLineLayout"/> for composing the line.</value>
		internal TextViewLineLayout Layout => layout;
		
		#endregion


		#region WordWrapIndex
		
		/// <summary>
		/// Gets the index of the line when wrapped on word boundaries.
		/// </summary>
		/// <value>An <see cref="Int32"/> representing the index of the line when wrapped on word boundaries.</value>
		public int WordWrapIndex => layout.WordWrapIndex;

		#endregion
		
		/// <summary>
		/// Updates and caches the index for the first non-whitespace character of the line.
		/// </summary>
		private void UpdateFirstNonWhitespaceCharacterIndexLazy()
		{
			if (this.firstNonWhitespaceCharacterIndex < int.MaxValue)
				return;

			var snapshotReader = ViewCore.CurrentSnapshot.GetReader(this.StartOffset);
			var endOffset = this.EndOffset;
			while (!snapshotReader.IsAtSnapshotEnd && (snapshotReader.Offset < endOffset))
			{
				var c = snapshotReader.ReadCharacter();
				if ((c != ' ') && (c != '\t'))
				{
					endOffset = snapshotReader.Offset - 1;
					break;
				}
			}
			this.firstNonWhitespaceCharacterIndex = this.OffsetToCharacterIndex(endOffset);
		}

		/// <summary>
		/// Invalidates internal lazy cached data.
		/// </summary>
		private void InvalidateCache()
		{
			this.startPosition = QuaneniaSoftware.Text.TextPosition.Empty;
			this.firstNonWhitespaceCharacterIndex = int.MaxValue;
			this.endPosition = QuaneniaSoftware.Text.TextPosition.Empty;
		}
	}

}
