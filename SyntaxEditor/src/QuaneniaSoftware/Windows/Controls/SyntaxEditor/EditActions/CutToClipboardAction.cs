namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using System.Windows;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Cuts the selection to the clipboard.
	/// </summary>
	public class CutToClipboardAction : EditActionBase
	{
		/// <summary>
		/// Gets whether the clipboard data should be appended.
		/// </summary>
		protected virtual bool Append
		{
			get { return false; }
		}

		/// <summary>
		/// Determines whether a specific action can execute in a specific editor view.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which the set of available <see cref="EditActionBase"/> command objects should be retrieved.</param>
		/// <returns>
		/// <b>true</b> if the action can execute in the specified editor view; otherwise, <b>false</b>.
		/// </returns>
		public override bool CanExecute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			return !view.SyntaxEditor.Document.IsReadOnly;
		}

		/// <summary>
		/// Occurs when the corresponding command is executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which the set of available <see cref="EditActionBase"/> command objects should be retrieved.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			CopyToClipboardAction.CopySelection(view, this.Append, true, false);
		}
	}
}
