namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using System;

	/// <summary>
	/// An action that deletes all whitespace on the current line, up until but not including
	/// the first line terminator.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Whitespace")]
	public class DeleteHorizontalWhitespaceAction : EditActionBase
	{
		/// <summary>
		/// Removes all horizontal whitespace within the specified range.
		/// </summary>
		/// <param name="bufferReader">The <see cref="ITextBufferReader"/> to use.</param>
		/// <param name="textRange">The <see cref="TextRange"/> to modify.</param>
		/// <param name="textChange">The <see cref="ITextChange"/> to buffer the modification.</param>
		private static void DeleteWhitespace(ITextBufferReader bufferReader, TextRange textRange, ITextChange textChange)
		{
			textRange.Normalize();
			bufferReader.Offset = textRange.StartOffset;

			while (bufferReader.Offset < textRange.EndOffset)
			{
				// Get the character following the current position
				char ch = bufferReader.Read();
				if ((ch == '\n') || (!char.IsWhiteSpace(ch)))
					continue;

				// Remove the whitespace
				textChange.DeleteText(bufferReader.Offset - 1, 1);
			}
		}
	
		/// <summary>
		/// Deletes horizontal whitespace within the specified <see cref="TextRange"/> objects using the specified <see cref="ITextSnapshot"/>.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> containing the content.</param>
		/// <param name="textRanges">An array of <see cref="TextRange"/> objects containing the delete ranges.</param>
		/// <param name="textChangeOptions">The options for the text change.</param>
		/// <returns><c>True</c> if the text was changed; otherwise, <c>false</c>.</returns>
		private static bool DeleteHorizontalWhitespace(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions textChangeOptions)
		{
			textChangeOptions.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Delete, textChangeOptions);

			ITextBufferReader bufferReader = snapshot.GetReader(0).BufferReader;

			bool hasConsecutiveWhitespace = false;

			// Determine whether any range contains consecutive whitespace characters
			foreach (TextRange textRange in textRanges)
			{
				hasConsecutiveWhitespace |= HasConsecutiveWhitespace(bufferReader, textRange);
				if (hasConsecutiveWhitespace)
					break;
			}

			if (hasConsecutiveWhitespace)
			{
				// Collapse the whitespace runs
				foreach (TextRange textRange in textRanges)
				{
					CollapseWhitespace(bufferReader, textRange, textChange);
				}
			}
			else
			{
				// Remove all horizontal whitespace
				foreach (TextRange textRange in textRanges)
				{
					DeleteWhitespace(bufferReader, textRange, textChange);
				}
			}

			return textChange.Apply();
		}
		
		/// <summary>
		/// Determines whether the specified range contains two or more consecutive horizontal whitespace characters.
		/// </summary>
		/// <param name="bufferReader">The <see cref="ITextBufferReader"/> to use.</param>
		/// <param name="textRange">The <see cref="TextRange"/> to examine.</param>
		/// <returns><c>True</c> if consecutive whitespace was found; otherwise, <c>false</c>.</returns>
		private static bool HasConsecutiveWhitespace(ITextBufferReader bufferReader, TextRange textRange)
		{
			textRange.Normalize();
			bufferReader.Offset = textRange.StartOffset;
			bool wasPreviousWhitespace = false;

			while (bufferReader.Offset < textRange.EndOffset)
			{
				// Get the character following the current position
				char ch = bufferReader.Read();

				if ((ch == '\n') || (!char.IsWhiteSpace(ch)))
				{
					wasPreviousWhitespace = false;
					continue;
				}

				if (wasPreviousWhitespace)
					return true;

				wasPreviousWhitespace = true;
			}

			return false;
		}

		/// <summary>
		/// Removes whitespace at line starts, line ends and the range end, and replaces other whitespace runs with a single space.
		/// </summary>
		/// <param name="bufferReader">The <see cref="ITextBufferReader"/> to use.</param>
		/// <param name="textRange">The <see cref="TextRange"/> to modify.</param>
		/// <param name="textChange">The <see cref="ITextChange"/> to buffer the modification.</param>
		private static void CollapseWhitespace(ITextBufferReader bufferReader, TextRange textRange, ITextChange textChange)
		{
			textRange.Normalize();
			bufferReader.Offset = textRange.StartOffset;
			bool hasWhitespaceToRemove = false;
			int previousOffset = bufferReader.Offset;
			bool isAtLineStart = true;

			while (bufferReader.Offset < textRange.EndOffset)
			{
				// Get the character following the current position
				char ch = bufferReader.Read();

				if ((ch != '\n') && (char.IsWhiteSpace(ch)))
				{
					// Set flag to indicate that whitespace needs to be removed
					hasWhitespaceToRemove = true;
					continue;
				}

				if (hasWhitespaceToRemove)
				{
					if ((isAtLineStart) || (ch == '\n'))
						textChange.DeleteText(previousOffset, bufferReader.Offset - 1 - previousOffset);
					else if (bufferReader.Offset - previousOffset > 2)
						textChange.ReplaceText(previousOffset, bufferReader.Offset - 1 - previousOffset, " ");
				}

				isAtLineStart = (ch == '\n');
				hasWhitespaceToRemove = false;
				previousOffset = bufferReader.Offset;
			}

			// Remove whitespace at the end of the range
			if (hasWhitespaceToRemove)
				textChange.DeleteText(previousOffset, bufferReader.Offset - previousOffset);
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

			if (view.Selection.Length > 0)
			{
				try
				{
					view.SyntaxEditor.BeginUndoUnit();

					IEditorViewSelectionState selectionState = view.Selection.CaptureState();

					if (DeleteHorizontalWhitespace(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }))
						selectionState.Restore();
				}
				finally
				{
					view.SyntaxEditor.EndUndoUnit();
				}
			}
			else
			{
				// When only one position is selected, default to using that position
				int startOffset;
				int endOffset;
				ITextSnapshotReader reader;
				bool isAtLineStart;
				bool isAtLineEnd;
				
				startOffset = view.Selection.EndOffset;
				endOffset = startOffset;
				reader = view.CurrentSnapshot.GetReader(startOffset);

				// Move backward past any whitespace characters
				while ((reader.IsAtSnapshotLineStart == false) && (char.IsWhiteSpace(reader.PeekCharacterReverse())))
				{
					reader.ReadCharacterReverse();
					startOffset = reader.Offset;
				}
				isAtLineStart = reader.IsAtSnapshotLineStart;

				// Move forward past any whitespace characters
				reader.Offset = endOffset;
				while ((reader.IsAtSnapshotLineEnd == false) && (char.IsWhiteSpace(reader.PeekCharacter())))
				{
					reader.ReadCharacter();
					endOffset = reader.Offset;
				}
				isAtLineEnd = reader.IsAtSnapshotLineEnd;

				if (startOffset >= endOffset)
					return;

				if ((isAtLineStart) || (isAtLineEnd))
				{
					// Remove all horizontal whitespace at the start or end of the line
					TextRange whitespaceRange = new TextRange(startOffset, endOffset);
					view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Delete, whitespaceRange.FirstOffset, whitespaceRange.AbsoluteLength, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
				else if (endOffset - startOffset > 1)
				{
					// Remove all horizontal whitespace before/after the current offset
					// that involves more than a single character only
					TextRange remainingRange = new TextRange(startOffset + 1, endOffset);
					view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Delete, remainingRange.FirstOffset, remainingRange.AbsoluteLength, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
			}
		}
	}
}
