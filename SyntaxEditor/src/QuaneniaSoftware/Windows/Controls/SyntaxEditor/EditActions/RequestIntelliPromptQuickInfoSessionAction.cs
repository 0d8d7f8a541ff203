namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

	/// <summary>
	/// Represents a request to display an IntelliPrompt QuickInfo tip.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	public class RequestIntelliPromptQuickInfoSessionAction : EditActionBase
	{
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
			if (view.SyntaxEditor.Document.Language == null)
				return false;

			IList<IQuickInfoProvider> providers = view.SyntaxEditor.GetIntelliPromptProviders<IQuickInfoProvider>(false);
			if (providers == null)
				return false;

			return (providers.Count > 0);
		}

		/// <summary>
		/// Occurs when the corresponding command is executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which the set of available <see cref="EditActionBase"/> command objects should be retrieved.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");
			if (view.SyntaxEditor.Document.Language == null)
				return;

			view.Activate();

			// Request the session from the first provider that accepts it
			IList<IQuickInfoProvider> providers = view.SyntaxEditor.GetIntelliPromptProviders<IQuickInfoProvider>(true);
			foreach (var provider in providers)
			{
				object context = provider.GetContext(view, view.Selection.EndOffset);
				if ((context != null) && provider.RequestSession(view, context, false))
					return;
			}
		}
	}
}
