using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The item a completion session selects, and how well it matches.
	/// </summary>
	public class CompletionSelection {

		private ICompletionItem item;
		private CompletionSelectionState state;

		/// <summary>Initializes a selection of an item.</summary>
		public CompletionSelection(ICompletionItem item, CompletionSelectionState state) {
			if (item == null)
				throw new ArgumentNullException("item");
			this.item = item;
			this.state = state;
		}

		/// <summary>Gets the selected item.</summary>
		public ICompletionItem Item {
			get { return item; }
		}

		/// <summary>Gets how well the item matches.</summary>
		public CompletionSelectionState State {
			get { return state; }
		}
	}
}
