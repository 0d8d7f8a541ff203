using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// A completion filter shown as a toggle button or a tab of a completion list, deciding through a predicate.
	/// </summary>
	public class CompletionFilter : ICompletionFilter {

		private string key;
		private Func<ICompletionSession, ICompletionItem, bool> predicate;
		private bool isActive;

		/// <summary>Initializes a filter; a <see langword="null"/> predicate lets every item pass.</summary>
		public CompletionFilter(string key, object content, Func<ICompletionSession, ICompletionItem, bool> predicate) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
			this.Content = content;
			this.predicate = predicate;
			this.DisplayMode = CompletionFilterDisplayMode.ToggleButton;
		}

		/// <summary>Gets or sets the content of the filter's button or tab.</summary>
		public object Content { get; set; }

		/// <summary>Gets or sets how the filter is shown.</summary>
		public CompletionFilterDisplayMode DisplayMode { get; set; }

		/// <summary>Gets or sets the group of the filter; a separator is shown between groups.</summary>
		public string GroupName { get; set; }

		/// <summary>Gets or sets the tooltip of the filter's button or tab.</summary>
		public object ToolTip { get; set; }

		public bool Filter(ICompletionSession session, ICompletionItem item) {
			return (predicate == null) || predicate(session, item);
		}

		public bool IsActive {
			get { return isActive; }
			set { isActive = value; }
		}

		public string Key {
			get { return key; }
		}
	}
}
