/*
 * Removes one level of indentation from the lines touched by the selection, as a single Outdent
 * text change. Execute picks one of two paths. A block selection spanning several lines gets
 * per-line character ranges, and each line loses the whitespace just before its range, back to the
 * previous tab stop. Any other selection becomes one offset range covering whole lines, and each
 * line loses leading spaces or one tab. Both paths run between BeginUpdate and EndUpdate and
 * restore the captured selection only when the change applies.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Modifies the selection by removing one tab stop from the beginning of each selected line.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Outdent")]
	public class OutdentAction : EditActionBase
	{
		/// <summary>
		/// Matches the ranges to consecutive view lines starting at line, and deletes all the spans
		/// together in one change. With tabSize 4 and a range starting at column 6 after spaces,
		/// the reverse walk reads column 5 (not a stop) and then column 4 (a stop), so two
		/// characters are deleted.
		/// </summary>
		private static bool Outdent(IEditorViewLine line, QuaneniaSoftware.Text.Utility.Range[] lineCharacterIndexRanges, ITextChangeOptions options, int tabSize)
		{
			IEditorView view = line.View;
			ITextSnapshot snapshot = view.CurrentSnapshot;
			options.OffsetDelta = TextChangeOffsetDelta.Forward;
			var change = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);

			ITextSnapshotReader reader = snapshot.GetReader(0);

			IEditorViewLine currentLine = line;
			for (int index = 0; index < lineCharacterIndexRanges.Length; index++)
			{
				int lineOffset = currentLine.CharacterIndexToOffset(lineCharacterIndexRanges[index].Min);
				int startOffset;
				reader.Offset = lineOffset;
				startOffset = lineOffset;

				// Back up over whitespace to the previous tab stop
				while (!reader.IsAtSnapshotLineStart)
				{
					char ch = reader.ReadCharacterReverse();
					if ((ch == '\t') || (ch == ' '))
					{
						startOffset = reader.Offset;
						int lineIndex = view.GetCharacterColumn(reader.Offset);
						if (lineIndex % tabSize == 0)
							break;
					}
					else
						break;
				}

				// If any line has no space or tab before its range, the method returns false
				// before Apply, so no line is changed.
				if (startOffset >= lineOffset)
					return false;

				// Delete
				change.DeleteText(new TextRange(startOffset, lineOffset));

				currentLine = currentLine.NextLine;
			}

			return change.Apply();
		}

		/// <summary>
		/// Each line of each range loses up to tabSize leading spaces, or a single tab, stopping at
		/// any other character. With tabSize 4, the line "  \tx" loses both spaces and the tab,
		/// because the tab ends the scan even though the space count has not run out.
		/// </summary>
		private static bool Outdent(ITextSnapshot snapshot, TextRange[] offsetRanges, ITextChangeOptions options, int tabSize)
		{
			options.OffsetDelta = TextChangeOffsetDelta.Forward;
			var change = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
			var reader = snapshot.GetReader(0).BufferReader;

			for (int index = 0; index < offsetRanges.Length; index++)
			{
				var offsetRange = offsetRanges[index];
				reader.Offset = offsetRange.StartOffset;

				while (reader.Offset < offsetRange.EndOffset)
				{
					int startOffset = reader.Offset;
					int spaceCount = tabSize;

					while (reader.Offset < offsetRange.EndOffset)
					{
						char ch = reader.Peek();
						if (ch == ' ')
						{
							reader.Read();
							spaceCount--;
							if (spaceCount > 0)
								continue;
							break;
						}
						else if (ch == '\t')
						{
							reader.Read();
							break;
						}
						else
							break;
					}

					// A line that starts with neither a space nor a tab is skipped without a
					// deletion, and the other lines are still outdented.
					if (startOffset < reader.Offset)
						change.DeleteText(new TextRange(startOffset, reader.Offset));

					// Move to the next line
					reader.ReadThrough('\n', offsetRange.EndOffset);
				}
			}

			return change.Apply();
		}

		/// <summary>
		/// Occurs when the corresponding command is executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which the set of available <see cref="EditActionBase"/> command objects should be retrieved.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			// A block selection on a single line is handled by the whole-line path below.
			if ((view.Selection.Mode == SelectionModes.Block) && (view.Selection.PositionRange.Lines > 1))
			{
				var lineCharacterIndexRanges = view.Selection.GetCharacterIndexRanges(false, true);
				if (lineCharacterIndexRanges == null)
					return;

				IEditorViewLine line = view.GetViewLine(view.Selection.FirstPosition);

				IEditorViewSelectionState originalState;
				try
				{
					view.SyntaxEditor.BeginUpdate();
					originalState = view.Selection.CaptureState();

					var options = new EditorViewTextChangeOptions(view);
					options.CheckReadOnly = true;
					// On false, the text is unchanged and the captured state is discarded without
					// being restored.
					if (Outdent(line, lineCharacterIndexRanges, options, view.SyntaxEditor.Document.TabSize))
						// Restore the selection state
						originalState.Restore();
				}
				finally
				{
					view.SyntaxEditor.EndUpdate();
				}
			}
			else
			{
				var ranges = new List<TextRange>();

				TextPosition firstPosition = view.Selection.FirstPosition;
				TextPosition lastPosition = view.Selection.LastPosition;

				// Exclude a last line whose start is the end of the selection
				if ((firstPosition.Line < lastPosition.Line) && (lastPosition.Character == 0))
					lastPosition = new TextPosition(lastPosition.Line - 1, 0);

				// The range is widened to the start of the first line and the end of the last
				// line, so indentation is removed even when the selection begins mid-line.
				TextRange offsetRange = new TextRange(view.GetViewLine(firstPosition).StartOffset, view.GetViewLine(lastPosition).EndOffset);
				ranges.Add(offsetRange);

				try
				{
					view.SyntaxEditor.BeginUpdate();
					IEditorViewSelectionState originalState = view.Selection.CaptureState();

					if (Outdent(view.CurrentSnapshot, ranges.ToArray(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize))
						// Restore the selection state
						originalState.Restore();
				}
				finally
				{
					view.SyntaxEditor.EndUpdate();
				}
			}
		}
	}
}
