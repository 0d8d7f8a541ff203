using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using Range = QuaneniaSoftware.Text.Utility.Range;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The selection of an <see cref="IEditorView"/>: an anchor (start) and a caret (end) position.
	/// </summary>
	public interface IEditorViewSelection {

		/// <summary>Captures the selection so that it can be restored after a change.</summary>
		IEditorViewSelectionState CaptureState();

		/// <summary>Collapses the selection to its first position.</summary>
		void CollapseLeft();

		/// <summary>Collapses the selection to its last position.</summary>
		void CollapseRight();

		/// <summary>Gets or sets the caret offset; setting it keeps the anchor.</summary>
		int EndOffset { get; set; }

		/// <summary>Gets or sets the caret position; setting it keeps the anchor.</summary>
		TextPosition EndPosition { get; set; }

		/// <summary>Gets the first offset of the selection.</summary>
		int FirstOffset { get; }

		/// <summary>Gets the first position of the selection.</summary>
		TextPosition FirstPosition { get; }

		/// <summary>Returns, for each line of a block selection, the range of character indexes it covers.</summary>
		Range[] GetCharacterIndexRanges(bool excludeEmptyRanges, bool includeVirtualSpace);

		/// <summary>Returns the selected text ranges, one per line in block mode.</summary>
		TextRange[] GetTextRanges();

		/// <summary>Gets whether the anchor comes before the caret.</summary>
		bool IsNormalized { get; }

		/// <summary>Gets whether the selected text may not be changed.</summary>
		bool IsReadOnly { get; }

		/// <summary>Gets whether the selection is empty.</summary>
		bool IsZeroLength { get; }

		/// <summary>Gets the last offset of the selection.</summary>
		int LastOffset { get; }

		/// <summary>Gets the last position of the selection.</summary>
		TextPosition LastPosition { get; }

		/// <summary>Gets the number of selected characters.</summary>
		int Length { get; }

		/// <summary>Gets the selection mode.</summary>
		SelectionModes Mode { get; }

		/// <summary>Gets the selection as a position range, anchor to caret.</summary>
		TextPositionRange PositionRange { get; }

		/// <summary>Gets the horizontal location, in the text area, that vertical caret moves try to keep.</summary>
		double PreferredHorizontalLocation { get; }

		/// <summary>Selects a position range.</summary>
		void SelectRange(TextPositionRange positionRange, SelectionModes mode, bool updatePreferredHorizontalLocation);

		/// <summary>Selects a position range.</summary>
		void SelectRange(TextPositionRange positionRange, SelectionModes mode);

		/// <summary>Selects a position range.</summary>
		void SelectRange(TextPositionRange positionRange);

		/// <summary>Selects from an anchor to a caret position.</summary>
		void SelectRange(TextPosition startPosition, TextPosition endPosition, SelectionModes mode);

		/// <summary>Selects a span.</summary>
		void SelectRange(int startOffset, int length, SelectionModes mode);

		/// <summary>Selects an offset range in continuous-stream mode.</summary>
		void SelectRange(TextRange textRange);

		/// <summary>Selects an offset range.</summary>
		void SelectRange(TextRange textRange, SelectionModes mode);

		/// <summary>Gets the selection as a snapshot range.</summary>
		TextSnapshotRange SnapshotRange { get; }

		/// <summary>Gets the caret end of the selection as a snapshot offset.</summary>
		TextSnapshotOffset EndSnapshotOffset { get; }

		/// <summary>Gets or sets the anchor offset; setting it collapses the selection there.</summary>
		int StartOffset { get; set; }

		/// <summary>Gets or sets the anchor position; setting it collapses the selection there.</summary>
		TextPosition StartPosition { get; set; }

		/// <summary>Gets or sets the selection as an offset range, anchor to caret.</summary>
		TextRange TextRange { get; set; }

		/// <summary>Occurs after the selection changes.</summary>
		event EventHandler SelectionChanged;
	}
}
