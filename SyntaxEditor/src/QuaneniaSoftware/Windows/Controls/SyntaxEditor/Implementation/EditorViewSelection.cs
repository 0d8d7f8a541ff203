/*
 * Keeps an editor view's selection as an anchor and a caret text position plus a selection mode,
 * and computes offsets from the view when asked. Nearly every change goes through Set. Set falls
 * back to continuous-stream mode when the editor disallows the requested mode or the selection is
 * empty, clamps both ends to the snapshot, and raises SelectionChanged only when an end moved.
 * ApplyChange carries both ends through a text edit and always raises the event. Block mode turns
 * the two ends into display-column ranges per line, using the document's tab size.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using Range = QuaneniaSoftware.Text.Utility.Range;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The selection of an editor view: anchor and caret positions (which may lie in virtual space) and a mode.
	/// </summary>
	internal class EditorViewSelection : IEditorViewSelection {

		private IEditorView view;
		/// <summary>
		/// The anchor is the fixed end and the caret is the moving end. Either may lie past its
		/// line end in virtual space.
		/// </summary>
		private TextPosition anchor = new TextPosition(0, 0);
		private TextPosition caret = new TextPosition(0, 0);
		/// <summary>
		/// Set turns this back to ContinuousStream whenever the selection becomes zero length.
		/// </summary>
		private SelectionModes mode = SelectionModes.ContinuousStream;
		/// <summary>
		/// The remembered caret x used for vertical moves. NaN means not computed yet;
		/// PreferredHorizontalLocation fills it in on first read.
		/// </summary>
		private double preferredX = double.NaN;

		/// <summary>Initializes the selection of a view.</summary>
		public EditorViewSelection(IEditorView view) {
			this.view = view;
		}

		public event EventHandler SelectionChanged;

		private ITextSnapshot Snapshot {
			get { return view.CurrentSnapshot; }
		}

		/// <summary>
		/// An empty position or a missing snapshot gives (0, 0). Otherwise the line is clamped to
		/// the document and the character to 0 or more. The character may stay past the line end
		/// only in block mode or with virtual space enabled. Example: (9, 40) in a 5-line document
		/// whose last line has 10 characters gives (4, 10) when neither holds.
		/// </summary>
		private TextPosition Constrain(TextPosition position) {
			ITextSnapshot snapshot = this.Snapshot;
			if ((snapshot == null) || position.IsEmpty)
				return new TextPosition(0, 0);
			int line = Math.Max(0, Math.Min(snapshot.Lines.Count - 1, position.Line));
			int character = Math.Max(0, position.Character);
			int lineLength = snapshot.Lines[line].Length;
			if ((character > lineLength) && !view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled && (mode != SelectionModes.Block))
				character = lineLength;
			return new TextPosition(line, character);
		}

		private void Set(TextPosition newAnchor, TextPosition newCaret, SelectionModes newMode, bool resetPreferredLocation) {
			if (!view.SyntaxEditor.IsSelectionModeAllowed(newMode))
				newMode = SelectionModes.ContinuousStream;
			// The mode is stored before the ends are constrained because Constrain reads it to
			// decide whether virtual space is kept.
			mode = newMode;
			newAnchor = this.Constrain(newAnchor);
			newCaret = this.Constrain(newCaret);
			if (newAnchor == newCaret)
				mode = SelectionModes.ContinuousStream;
			// Change is judged on the constrained ends only, so a change of mode alone raises no
			// event.
			bool changed = (newAnchor != anchor) || (newCaret != caret);
			anchor = newAnchor;
			caret = newCaret;
			if (resetPreferredLocation)
				preferredX = double.NaN;
			if (changed) {
				EventHandler handler = this.SelectionChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Moves the selection through a text change.</summary>
		internal void ApplyChange(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, bool isInsertAtCaret) {
			// Each end is translated separately. With isInsertAtCaret the tracking is positive, so
			// an end sitting exactly at the insertion point moves past the inserted text.
			TextPosition newAnchor = Translate(oldSnapshot, newSnapshot, anchor, isInsertAtCaret);
			TextPosition newCaret = Translate(oldSnapshot, newSnapshot, caret, isInsertAtCaret);
			anchor = newAnchor;
			caret = newCaret;
			preferredX = double.NaN;
			EventHandler handler = this.SelectionChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Virtual characters past the old line end are counted before the offset is translated.
		/// They are added back only if the translated offset still sits at its line's end. Example:
		/// a caret at character 12 on an 8-character line carries 4 virtual characters, and gets
		/// them back only if it lands on a line end.
		/// </summary>
		private static TextPosition Translate(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, TextPosition position, bool positive) {
			// The line index is clamped to the old snapshot's last line before its length is read.
			int lineLength = oldSnapshot.Lines[Math.Min(position.Line, oldSnapshot.Lines.Count - 1)].Length;
			int virtualCharacters = Math.Max(0, position.Character - lineLength);
			int offset = oldSnapshot.PositionToOffset(position);
			TextSnapshotOffset translated = new TextSnapshotOffset(oldSnapshot, offset).TranslateTo(newSnapshot, (positive ? TextOffsetTrackingMode.Positive : TextOffsetTrackingMode.Negative));
			TextPosition result = newSnapshot.OffsetToPosition(translated.Offset);
			if ((virtualCharacters > 0) && (translated.Offset == newSnapshot.Lines[result.Line].EndOffset))
				result = new TextPosition(result.Line, result.Character + virtualCharacters);
			return result;
		}

		public IEditorViewSelectionState CaptureState() {
			TextRange range = new TextRange(view.PositionToOffset(anchor), view.PositionToOffset(caret));
			TextPosition anchorOnText = view.OffsetToPosition(range.StartOffset);
			TextPosition caretOnText = view.OffsetToPosition(range.EndOffset);
			// Each end's virtual-space count is the gap between its stored character and the
			// character its offset maps back to.
			return new EditorViewSelectionState(view, range, 0, anchor.Character - anchorOnText.Character, 0, caret.Character - caretOnText.Character, mode);
		}

		public void CollapseLeft() {
			TextPosition first = this.FirstPosition;
			this.Set(first, first, SelectionModes.ContinuousStream, true);
		}

		public void CollapseRight() {
			TextPosition last = this.LastPosition;
			this.Set(last, last, SelectionModes.ContinuousStream, true);
		}

		public int EndOffset {
			get { return view.PositionToOffset(caret); }
			set { this.Set(anchor, view.OffsetToPosition(value), mode, true); }
		}

		public TextPosition EndPosition {
			get { return caret; }
			set { this.Set(anchor, value, mode, true); }
		}

		public int FirstOffset {
			get { return Math.Min(this.StartOffset, this.EndOffset); }
		}

		public TextPosition FirstPosition {
			get { return (anchor < caret ? anchor : caret); }
		}

		/// <summary>
		/// Returns one character range per line, from the first to the last selected line. In block
		/// mode every line uses the same left and right display columns. Otherwise the first line
		/// starts at the first position, the last line ends at the last position, and the lines
		/// between them run to their ends. Without includeVirtualSpace each bound is cut to the
		/// line length, and excludeEmptyRanges drops lines whose range ends up empty.
		/// </summary>
		public Range[] GetCharacterIndexRanges(bool excludeEmptyRanges, bool includeVirtualSpace) {
			TextPosition first = this.FirstPosition;
			TextPosition last = this.LastPosition;
			List<Range> ranges = new List<Range>();
			if (mode == SelectionModes.Block) {
				// Display columns are used rather than character indexes, so that tabs on
				// different lines still line up in one rectangle.
				int leftColumn = Math.Min(view.GetCharacterColumn(anchor), view.GetCharacterColumn(caret));
				int rightColumn = Math.Max(view.GetCharacterColumn(anchor), view.GetCharacterColumn(caret));
				for (int line = first.Line; line <= last.Line; line++) {
					int lineLength = this.Snapshot.Lines[line].Length;
					int start = this.ColumnToCharacter(line, leftColumn);
					int end = this.ColumnToCharacter(line, rightColumn);
					if (!includeVirtualSpace) {
						start = Math.Min(start, lineLength);
						end = Math.Min(end, lineLength);
					}
					if (excludeEmptyRanges && (start == end))
						continue;
					ranges.Add(new Range(start, end));
				}
			}
			else {
				for (int line = first.Line; line <= last.Line; line++) {
					int lineLength = this.Snapshot.Lines[line].Length;
					int start = (line == first.Line ? first.Character : 0);
					int end = (line == last.Line ? last.Character : lineLength);
					if (!includeVirtualSpace) {
						start = Math.Min(start, lineLength);
						end = Math.Min(end, lineLength);
					}
					if (excludeEmptyRanges && (start == end))
						continue;
					ranges.Add(new Range(start, end));
				}
			}
			return ranges.ToArray();
		}

		/// <summary>Returns the character index of a line at a display column, counting virtual space past the line end.</summary>
		private int ColumnToCharacter(int line, int column) {
			// Walks the line text with a column counter, where a tab jumps to the next multiple of
			// the tab size. It returns the first index whose column reaches the target, or the
			// text length plus the missing columns as virtual space. Example with tab size 4 and
			// text "\tab": column 5 gives 2, and column 10 gives 3 + 4 = 7.
			ITextSnapshotLine snapshotLine = this.Snapshot.Lines[line];
			// Clamped to at least 1, so a zero or negative tab size cannot divide by zero.
			int tabSize = Math.Max(1, view.SyntaxEditor.Document.TabSize);
			int currentColumn = 0;
			string text = snapshotLine.Text;
			for (int index = 0; index < text.Length; index++) {
				if (currentColumn >= column)
					return index;
				currentColumn = (text[index] == '\t' ? ((currentColumn / tabSize) + 1) * tabSize : currentColumn + 1);
			}
			return text.Length + Math.Max(0, column - currentColumn);
		}

		public TextRange[] GetTextRanges() {
			// A stream selection, or a block selection on one line, is a single range from
			// FirstOffset to LastOffset.
			if ((mode != SelectionModes.Block) || (anchor.Line == caret.Line))
				return new TextRange[] { new TextRange(this.FirstOffset, this.LastOffset) };
			List<TextRange> ranges = new List<TextRange>();
			// Empty ranges are kept here, so index i in this array always belongs to line
			// firstLine + i.
			Range[] characterRanges = this.GetCharacterIndexRanges(false, false);
			int firstLine = this.FirstPosition.Line;
			for (int index = 0; index < characterRanges.Length; index++) {
				int lineStart = this.Snapshot.Lines[firstLine + index].StartOffset;
				ranges.Add(new TextRange(lineStart + characterRanges[index].Min, lineStart + characterRanges[index].Max));
			}
			return ranges.ToArray();
		}

		public bool IsNormalized {
			get { return anchor <= caret; }
		}

		public bool IsReadOnly {
			get { return (view.SyntaxEditor.Document == null) || view.SyntaxEditor.Document.IsReadOnly; }
		}

		public bool IsZeroLength {
			get { return anchor == caret; }
		}

		public int LastOffset {
			get { return Math.Max(this.StartOffset, this.EndOffset); }
		}

		public TextPosition LastPosition {
			get { return (anchor < caret ? caret : anchor); }
		}

		/// <summary>
		/// Sums absolute lengths, so a reversed selection still counts as positive. A block
		/// selection counts only the real characters on each line.
		/// </summary>
		public int Length {
			get {
				int length = 0;
				foreach (TextRange range in this.GetTextRanges())
					length += range.AbsoluteLength;
				return length;
			}
		}

		public SelectionModes Mode {
			get { return mode; }
		}

		public TextPositionRange PositionRange {
			get { return new TextPositionRange(anchor, caret); }
		}

		public double PreferredHorizontalLocation {
			get {
				// Computed from the caret's view line on first use after a reset. It is 0 when the
				// caret has no view line.
				if (double.IsNaN(preferredX)) {
					IEditorViewLine line = view.GetViewLine(caret);
					preferredX = (line != null ? line.GetCharacterBounds(caret).Left : 0);
				}
				return preferredX;
			}
		}

		public void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode, bool updatePreferredHorizontalLocation) {
			// Vertical moves keep the location they started from
			if (!updatePreferredHorizontalLocation) {
				// Reading the property before Set fills in a NaN value from the old caret. That
				// value is then stored back, so a chain of vertical moves keeps the column where
				// it began.
				double keep = this.PreferredHorizontalLocation;
				this.Set(positionRange.StartPosition, positionRange.EndPosition, selectionMode, false);
				preferredX = keep;
			}
			else
				this.Set(positionRange.StartPosition, positionRange.EndPosition, selectionMode, true);
		}

		public void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode) {
			this.Set(positionRange.StartPosition, positionRange.EndPosition, selectionMode, true);
		}

		public void SelectRange(TextPositionRange positionRange) {
			this.Set(positionRange.StartPosition, positionRange.EndPosition, SelectionModes.ContinuousStream, true);
		}

		public void SelectRange(TextPosition startPosition, TextPosition endPosition, SelectionModes selectionMode) {
			this.Set(startPosition, endPosition, selectionMode, true);
		}

		public void SelectRange(int startOffset, int length, SelectionModes selectionMode) {
			this.Set(view.OffsetToPosition(startOffset), view.OffsetToPosition(startOffset + length), selectionMode, true);
		}

		public void SelectRange(TextRange textRange) {
			this.SelectRange(textRange, SelectionModes.ContinuousStream);
		}

		public void SelectRange(TextRange textRange, SelectionModes selectionMode) {
			this.Set(view.OffsetToPosition(textRange.StartOffset), view.OffsetToPosition(textRange.EndOffset), selectionMode, true);
		}

		public TextSnapshotRange SnapshotRange {
			get { return new TextSnapshotRange(this.Snapshot, this.FirstOffset, this.LastOffset); }
		}

		public TextSnapshotOffset EndSnapshotOffset {
			get { return new TextSnapshotOffset(this.Snapshot, this.EndOffset); }
		}

		public int StartOffset {
			get { return view.PositionToOffset(anchor); }
			set {
				// Setting StartOffset or StartPosition collapses the selection to that point in
				// stream mode, instead of moving only the anchor.
				TextPosition position = view.OffsetToPosition(value);
				this.Set(position, position, SelectionModes.ContinuousStream, true);
			}
		}

		public TextPosition StartPosition {
			get { return anchor; }
			set { this.Set(value, value, SelectionModes.ContinuousStream, true); }
		}

		public TextRange TextRange {
			get { return new TextRange(this.StartOffset, this.EndOffset); }
			// The current mode is kept, but SelectRange still drops a mode that the editor
			// disallows.
			set { this.SelectRange(value, mode); }
		}
	}
}
