/*
 * Declares what every laid-out line exposes, whatever view made it. ITextViewLineCollection hands
 * these lines out top first, and IEditorViewLine and IPrinterViewLine each add their own View.
 * Code that only reads a line's geometry, text ranges or tags can therefore run on editor and
 * printed lines alike. A character can be addressed as an offset, a TextPosition or a character
 * index, and the members convert between them.
 */
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Undo;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// One laid-out line of a text view; a document line that wraps gives several.
	/// </summary>
	public interface ITextViewLine {
		double Baseline { get; }
		Rect Bounds { get; }
		TextViewLineChange Change { get; }
		int CharacterCount { get; }
		/// <summary>
		/// CharacterIndexToOffset, CharacterIndexToPosition, OffsetToCharacterIndex and
		/// PositionToCharacterIndex convert between the ways a character is addressed.
		/// GetCharacterBounds, GetCharacterColumn and GetTextBounds each accept either the offset
		/// form or the position form.
		/// </summary>
		int CharacterIndexToOffset(int characterIndex);
		TextPosition CharacterIndexToPosition(int characterIndex);
		TextPosition EndPosition { get; }
		int EndOffset { get; }
		int EndOffsetIncludingLineTerminator { get; }
		int FirstNonWhitespaceCharacterIndex { get; }
		int FirstNonWhitespaceOffset { get; }
		TextBounds GetCharacterBounds(int offset);
		TextBounds GetCharacterBounds(TextPosition position);
		int GetCharacterColumn(int offset);
		int GetCharacterColumn(TextPosition position);
		TextBounds GetIntraTextSpacerBounds(object tagKey);
		TagSnapshotRange<IIntraTextSpacerTag> GetIntraTextSpacerTag(int characterIndex);
		/// <summary>
		/// The constraint limits the type argument to spacer tag types, so only spacer tags can be
		/// asked for here.
		/// </summary>
		IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag : IIntraTextSpacerTag;
		IList<TextBounds> GetTextBounds(TextRange textRange);
		IList<TextBounds> GetTextBounds(TextPositionRange positionRange);
		bool HasHardLineBreak { get; }
		int IndentAmount { get; }
		bool IsFirstLine { get; }
		bool IsLastLine { get; }
		int OffsetToCharacterIndex(int offset);
		TextPositionRange PositionRange { get; }
		int PositionToCharacterIndex(TextPosition position);
		SavePointChangeType SavePointChangeType { get; }
		Size Size { get; }
		TextSnapshotRange SnapshotRange { get; }
		TextSnapshotRange SnapshotRangeIncludingLineTerminator { get; }
		TextPosition StartPosition { get; }
		int StartOffset { get; }
		string Text { get; set; }
		TextRange TextRange { get; }
		TextRange TextRangeIncludingLineTerminator { get; }
		double TranslationY { get; }
		TextViewLineVisibility Visibility { get; }
		int WordWrapIndex { get; }
	}
}
