namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Cuts and appends the selection to the clipboard.
	/// </summary>
	public class CutAndAppendToClipboardAction : CutToClipboardAction
	{
		/// <summary>
		/// Gets whether the clipboard data should be appended.
		/// </summary>
		protected override bool Append
		{
			get { return true; }
		}
	}
}
