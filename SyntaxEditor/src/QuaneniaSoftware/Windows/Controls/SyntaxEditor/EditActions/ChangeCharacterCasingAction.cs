using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Globalization;
using System.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// An abstract base class for actions that change the character casing in text.
	/// </summary>
	public abstract class ChangeCharacterCasingAction : EditActionBase
	{
		/// <summary>
		/// Gets the casing to change to.
		/// </summary>
		protected abstract CharacterCasing Casing
		{
			get;
		}

		/// <summary>
		/// Executes the action on a view.
		/// </summary>
		/// <param name="view">The view on which to execute the action.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			// Get the positions
			TextPositionRange restoreSelectionRange = view.Selection.PositionRange;
			SelectionModes selectionMode = view.Selection.Mode;
			bool restoreSelection = false;

			if (view.Selection.Length != 0)
			{
				restoreSelection = true;
			}
			else
			{
				// If nothing is selected, select the following character
				if (view.Selection.EndOffset == view.CurrentSnapshot.Length)
					return;
				if (view.IsVirtualCharacter(restoreSelectionRange.EndPosition, false))
					return;

				view.Selection.SelectRange(new TextRange(view.Selection.EndOffset, view.Selection.EndOffset + 1));
			}

			string text = view.SelectedText;

			switch (Casing)
			{
				case CharacterCasing.Upper:
					text = text.ToUpper(CultureInfo.CurrentCulture);
					break;
				case CharacterCasing.Lower:
					text = text.ToLower(CultureInfo.CurrentCulture);
					break;
				default:
				{
					// Capitalize the first letter of each word
					bool firstCharacter = true;
					if (view.Selection.FirstOffset > 0)
						firstCharacter = !char.IsLetter(view.CurrentSnapshot[view.Selection.FirstOffset - 1]);

					StringBuilder sb = new StringBuilder();
					string t = text;
					for (int offset = 0; offset < t.Length; offset++)
					{
						char ch = t[offset];

						if (char.IsLetter(ch))
						{
							if (firstCharacter)
							{
								firstCharacter = false;
								sb.Append(Char.ToUpper(ch, CultureInfo.CurrentCulture));
							}
							else
							{
								sb.Append(ch);
							}
						}
						else
						{
							firstCharacter = true;
							sb.Append(ch);
						}
					}

					text = sb.ToString();
					break;
				}
			}

			try
			{
				view.SyntaxEditor.BeginUpdate();

				// Replace the text
				if (view.ReplaceSelectedText(TextChangeTypes.ChangeCase, text, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false, IsBlock = (selectionMode == SelectionModes.Block) }))
				{
					// Restore the selection
					if (restoreSelection)
						view.Selection.SelectRange(restoreSelectionRange, selectionMode);
				}
			}
			finally
			{
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
