namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents a request to remove a tab stop or outdent.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Outdent")]
	public class RemoveTabStopOrOutdentAction : OutdentAction
	{
		/// <summary>
		/// Occurs when the corresponding command is executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which the set of available <see cref="EditActionBase"/> command objects should be retrieved.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			var selectionRange = view.Selection.PositionRange;
			if (selectionRange.Lines == 1)
			{
				if (view.IsVirtualCharacter(view.Selection.FirstPosition, false))
					return;

				var tabSize = view.SyntaxEditor.Document.TabSize;
				var caretOffset = view.Selection.FirstOffset;
				var originalCaretOffset = caretOffset;

				var reader = view.CurrentSnapshot.GetReader(caretOffset);
				while (!reader.IsAtSnapshotLineStart)
				{
					char ch = reader.ReadCharacterReverse();
					if ((ch == '\t') || (ch == ' '))
					{
						caretOffset = reader.Offset;
						var lineIndex = view.GetCharacterColumn(reader.Offset);
						if (lineIndex % tabSize == 0)
							break;
					}
					else
						break;
				}

				if (caretOffset < originalCaretOffset)
				{
					var options = new EditorViewTextChangeOptions(view);
					options.CheckReadOnly = true;
					ITextChange change = reader.Snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
					change.DeleteText(new TextRange(caretOffset, originalCaretOffset));
					change.Apply();
				}
			}
			else
				base.Execute(view);
		}
	}
}
