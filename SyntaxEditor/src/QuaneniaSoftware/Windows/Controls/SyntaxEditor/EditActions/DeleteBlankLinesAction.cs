namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that deletes the blank lines within the selected lines, or the blank lines next to the caret.
	/// </summary>
	public class DeleteBlankLinesAction : EditActionBase
	{
		/// <summary>
		/// Removes all blank lines within the specified range.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> containing the content.</param>
		/// <param name="textRange">The <see cref="TextRange"/> containing the delete range.</param>
		/// <param name="textChangeOptions">The options for the text change.</param>
		/// <returns><c>True</c> if the text was changed; otherwise, <c>false</c>.</returns>
		private static bool DeleteBlankLines(ITextSnapshot snapshot, TextRange textRange, ITextChangeOptions textChangeOptions)
		{
			textChangeOptions.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Delete, textChangeOptions);

			ITextBufferReader bufferReader = snapshot.GetReader(textRange.StartOffset).BufferReader;

			while (bufferReader.Offset < textRange.EndOffset)
			{
				if (char.IsWhiteSpace(bufferReader.Peek()))
				{
					// Read through the line and determine whether it is blank
					int previousOffset = bufferReader.Offset;
					bool isBlankLine = true;
					while (bufferReader.Offset < textRange.EndOffset)
					{
						char ch = bufferReader.Read();
						if (ch == '\n')
							break;

						if ((isBlankLine) && (!char.IsWhiteSpace(ch)))
							isBlankLine = false;
					}

					// Remove the blank line including its line terminator
					if (isBlankLine)
						textChange.ReplaceText(previousOffset, bufferReader.Offset - previousOffset, null);
				}
				else
				{
					// Skip the non-blank line
					bufferReader.ReadThrough('\n', textRange.EndOffset);
				}
			}

			return textChange.Apply();
		}

		/// <summary>
		/// Executes the command associated with this <see cref="EditActionBase"/> instance.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance to execute the action against.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) 
		{
			if (view == null)
				throw new ArgumentNullException("view");

			TextPositionRange textRange = view.Selection.PositionRange.NormalizedTextPositionRange;
			if (textRange.IsZeroLength)
			{
				// Start at current line
				IEditorViewLine line = view.GetViewLine(textRange.StartPosition);
				if (line == null)
					return;

				if (line.FirstNonWhitespaceCharacterIndex >= line.CharacterCount)
				{
					// The current line is blank so include the following blank lines
					textRange = line.PositionRange;
					line = line.NextLine;
					while (line != null)
					{
						// Is line empty?  If so, advance to the next
						if (line.FirstNonWhitespaceCharacterIndex < line.CharacterCount)
							break;
						textRange = new TextPositionRange(textRange.StartPosition, line.EndPosition);
						line = line.NextLine;
					}
				}
				else
				{
					// Should we continue?
					line = line.PreviousLine;
					if ((line == null) || (line.FirstNonWhitespaceCharacterIndex != line.CharacterCount))
						return;

					// The previous line is blank so include the preceding blank lines
					textRange = line.PositionRange;
					line = line.PreviousLine;
					while (line != null)
					{
						// Is line empty?  If so, advance to the previous
						if (line.FirstNonWhitespaceCharacterIndex < line.CharacterCount)
							break;
						textRange = new TextPositionRange(line.StartPosition, textRange.EndPosition);
						line = line.PreviousLine;
					}
				}
			}

			// Get the first and last positions of the minimum range within the selection
			TextRange range = new TextRange(view.GetViewLine(textRange.StartPosition).StartOffset, view.GetViewLine(textRange.EndPosition).EndOffsetIncludingLineTerminator);

			if (!range.IsZeroLength)
			{
				// Delete all blank lines
				DeleteBlankLines(view.CurrentSnapshot, range, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
		}
	}
}
