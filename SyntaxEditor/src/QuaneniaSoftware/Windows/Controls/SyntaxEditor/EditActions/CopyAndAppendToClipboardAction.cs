namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Copies the currently selected text to the clipboard and appends it to the existing clipboard text.
	/// </summary>
	public class CopyAndAppendToClipboardAction : CopyToClipboardAction
	{
		/// <summary>
		/// Gets whether to append the selection to the current clipboard contents.
		/// </summary>
		protected override bool Append
		{
			get
			{
				return true;
			}
		}
	}
}
