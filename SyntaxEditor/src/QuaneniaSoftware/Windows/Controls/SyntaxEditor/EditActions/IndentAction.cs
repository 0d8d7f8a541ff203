using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Indents the currently selected text.
	/// </summary>
	public class IndentAction : EditActionBase
	{
		/// <summary>
		/// Gets the text to insert for the indentation.
		/// </summary>
		/// <param name="view">The view from which to get the data.</param>
		/// <param name="offset">The offset in the text from which to compute the indent, or <c>-1</c> to use the default tab size.</param>
		/// <returns>A <see cref="string"/> that represents the indent.</returns>
		internal static string GetIndentText(IEditorView view, int offset)
		{
			if (view == null)
				return "\t";

			if (view.SyntaxEditor.Document.AutoConvertTabsToSpaces)
			{
				if (offset == -1)
				{
					return new string(' ', view.SyntaxEditor.Document.TabSize);
				}
				else
				{
					TextPosition position = view.OffsetToPosition(offset);
					return new string(' ', view.SyntaxEditor.Document.TabSize - (view.GetCharacterColumn(position) % view.SyntaxEditor.Document.TabSize));
				}
			}

			return "\t";
		}

		/// <summary>
		/// Makes a text change to the snapshot.
		/// </summary>
		/// <param name="snapshot">The text snapshot at which to perform the change.</param>
		/// <param name="textRanges">The collection of <see cref="TextRange"/> instances to change.</param>
		/// <param name="options">A <see cref="ITextChangeOptions"/> specifying options for the change.</param>
		/// <param name="indentString">The indent string.</param>
		/// <returns><see langword="true"/> if the text was changed; otherwise, <see langword="false"/>.</returns>
		private static bool IndentText(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, string indentString)
		{
			// All offsets are relative to the original snapshot
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;

			// Begin change
			ITextChange change = snapshot.CreateTextChange(TextChangeTypes.Indent, options);
			ITextBufferReader reader = snapshot.GetReader(0).BufferReader;

			// Process text ranges
			for (int index = 0; index < textRanges.Length; index++)
			{
				TextRange textRange = textRanges[index];

				reader.Offset = textRange.StartOffset;

				while (reader.Offset < textRange.EndOffset)
				{
					// Indent lines that are not empty
					if (reader.Peek() != '\n')
						change.InsertText(reader.Offset, indentString);

					// Skip to the next line
					reader.ReadThrough('\n', textRange.EndOffset);
				}
			}

			return change.Apply();
		}

		/// <summary>
		/// Executes the action on a view.
		/// </summary>
		/// <param name="view">The view on which to execute the action.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			// Create the indent ranges
			List<TextRange> indentRanges = new List<TextRange>();

			string indentString = GetIndentText(view, -1);
			if ((view.Selection.Mode == SelectionModes.Block) && (view.Selection.PositionRange.Lines > 1))
			{
				// Use the block ranges
				indentRanges.AddRange(view.Selection.GetTextRanges());
			}
			else
			{
				TextPosition firstPosition = view.Selection.FirstPosition;
				TextPosition lastPosition = view.Selection.LastPosition;

				// Skip the last line if the selection ends at its start
				if ((firstPosition.Line < lastPosition.Line) && (lastPosition.Character == 0))
					lastPosition = new TextPosition(lastPosition.Line - 1, 0);

				indentRanges.Add(new TextRange(view.GetViewLine(firstPosition).StartOffset, view.GetViewLine(lastPosition).EndOffset));
			}

			if (indentRanges.Count <= 0)
				return;

			try
			{
				view.SyntaxEditor.BeginUpdate();

				// Preserve the selection
				IEditorViewSelectionState state = view.Selection.CaptureState();

				// Apply the change
				if (IndentText(view.CurrentSnapshot, indentRanges.ToArray(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, indentString))
				{
					// Restore the selection
					state.Restore();
				}
			}
			finally
			{
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
