using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// A completion session: shows its items in an <see cref="IntelliPromptCompletionList"/> below the text typed
	/// since it opened, selects the item the typed text matches, and inserts it on commit.
	/// </summary>
	public class CompletionSession : ICompletionSession {

		private static readonly IIntelliPromptSessionType completionSessionType = new IntelliPromptSessionType("Completion");

		private ObservableCollection<ICompletionItem> items = new ObservableCollection<ICompletionItem>();
		private ObservableCollection<ICompletionFilter> filters = new ObservableCollection<ICompletionFilter>();
		private CompletionItemMatcherCollection itemMatchers = new CompletionItemMatcherCollection();
		private List<char> allowedCharacters = new List<char>();
		private CompletionSelection selection;
		private IEditorView view;
		private TextSnapshotOffset startSnapshotOffset;
		private bool isOpen;
		private bool isApplyingSelection;
		private Popup popup;
		private IntelliPromptCompletionList list;
		private Popup descriptionPopup;
		private DispatcherTimer descriptionTimer;

		/// <summary>Initializes a session with the default item matchers.</summary>
		public CompletionSession() {
			itemMatchers.Add(new AcronymCompletionItemMatcher());
			itemMatchers.Add(new ShorthandCompletionItemMatcher());
			itemMatchers.Add(new DisplayTextCompletionItemMatcher());
			this.CanFilterUnmatchedItems = false;
			this.ClosesOnLostFocus = true;
		}

		/// <summary>Gets the characters that extend the typed text besides letters, digits and underscores.</summary>
		public IList<char> AllowedCharacters {
			get { return allowedCharacters; }
		}

		/// <summary>Gets or sets whether opening commits at once when a single item matches.</summary>
		public bool CanCommitWithoutPopup { get; set; }

		public bool CanFilterUnmatchedItems { get; set; }

		public bool ClosesOnLostFocus { get; set; }

		/// <summary>Gets or sets an object the provider attaches to the session.</summary>
		public object Context { get; set; }

		public IList<ICompletionFilter> Filters {
			get { return filters; }
		}

		public bool IsOpen {
			get { return isOpen; }
		}

		public ICompletionItemMatcherCollection ItemMatchers {
			get { return itemMatchers; }
		}

		public IList<ICompletionItem> Items {
			get { return items; }
		}

		public CompletionMatchOptions MatchOptions { get; set; }

		public CompletionSelection Selection {
			get { return selection; }
			set {
				selection = value;
				if ((list != null) && !isApplyingSelection) {
					isApplyingSelection = true;
					try {
						list.ApplySelection(value);
					}
					finally {
						isApplyingSelection = false;
					}
				}
				this.RestartDescriptionTipTimer();
			}
		}

		public IIntelliPromptSessionType SessionType {
			get { return completionSessionType; }
		}

		public string TypedText {
			get {
				if ((view == null) || (view.CurrentSnapshot == null))
					return string.Empty;
				int start = this.StartOffset;
				int end = view.Selection.EndOffset;
				return (end > start ? view.CurrentSnapshot.GetSubstring(new TextRange(start, end), LineTerminator.Newline) : string.Empty);
			}
		}

		public IEditorView View {
			get { return view; }
		}

		/// <summary>Gets the offset in the view's snapshot where the typed text starts.</summary>
		private int StartOffset {
			get {
				ITextSnapshot snapshot = view.CurrentSnapshot;
				if (startSnapshotOffset.Snapshot != snapshot)
					startSnapshotOffset = startSnapshotOffset.TranslateTo(snapshot, TextOffsetTrackingMode.Negative);
				return startSnapshotOffset.Offset;
			}
		}

		/// <summary>Opens the session for a view; the typed text starts at the word before the caret.</summary>
		public void Open(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			ITextSnapshot snapshot = view.CurrentSnapshot;
			int offset = view.Selection.EndOffset;
			while ((offset > 0) && this.IsWordCharacter(snapshot[offset - 1]))
				offset--;
			this.Open(view, new TextRange(offset, view.Selection.EndOffset));
		}

		/// <summary>Opens the session for a view with the typed text starting at a range's start.</summary>
		public void Open(IEditorView view, TextRange textRange) {
			if (view == null)
				throw new ArgumentNullException("view");
			if (isOpen)
				return;
			this.view = view;
			startSnapshotOffset = new TextSnapshotOffset(view.CurrentSnapshot, textRange.NormalizedTextRange.StartOffset);

			// Commit at once when a single item matches the typed text
			if (this.CanCommitWithoutPopup) {
				CompletionSelection unique = this.FindSelection(this.TypedText, true);
				if ((unique != null) && (unique.State == CompletionSelectionState.Full)) {
					selection = unique;
					isOpen = true;
					this.Commit();
					return;
				}
			}

			// Register with the editor's manager, closing other sessions of the type
			IIntelliPromptManager manager = view.SyntaxEditor.IntelliPrompt;
			if (!this.SessionType.AreMultipleSessionsAllowed)
				manager.CloseSessions(this.SessionType);
			isOpen = true;
			manager.Sessions.Add(this);
			// The manager closes the session at once when the focus is outside the editor
			if (!isOpen)
				return;

			// Show the list
			list = new IntelliPromptCompletionList(this);
			list.SelectedItemChanged += this.OnListSelectedItemChanged;
			popup = new Popup();
			popup.AllowsTransparency = true;
			popup.StaysOpen = true;
			popup.Focusable = false;
			popup.PlacementTarget = view.VisualElement;
			popup.Placement = PlacementMode.Relative;
			popup.Child = list;
			this.Reposition();
			popup.IsOpen = true;

			view.SyntaxEditor.PreviewKeyDown += this.OnEditorPreviewKeyDown;
			view.SyntaxEditor.PreviewTextInput += this.OnEditorPreviewTextInput;
			view.Selection.SelectionChanged += this.OnViewSelectionChanged;

			this.UpdateSelection();
		}

		/// <summary>Returns whether a character extends the typed text.</summary>
		private bool IsWordCharacter(char c) {
			return Char.IsLetterOrDigit(c) || (c == '_') || allowedCharacters.Contains(c);
		}

		/// <summary>
		/// Returns the item for typed text: the first one whose text starts with it, else the first match of the
		/// item matchers in their order.
		/// </summary>
		private CompletionSelection FindSelection(string text, bool uniqueFullMatchOnly) {
			bool targetsDisplayText = ((this.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
			if (text.Length > 0) {
				ICompletionItem prefixItem = null;
				int prefixCount = 0;
				foreach (ICompletionItem item in items) {
					string itemText = (targetsDisplayText ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;
					if (itemText.StartsWith(text, StringComparison.OrdinalIgnoreCase)) {
						if (prefixItem == null)
							prefixItem = item;
						prefixCount++;
					}
				}
				if ((prefixItem != null) && (!uniqueFullMatchOnly || (prefixCount == 1)))
					return new CompletionSelection(prefixItem, CompletionSelectionState.Full);
				if (prefixCount > 1)
					return null;
			}
			foreach (ICompletionItemMatcher matcher in itemMatchers) {
				CompletionSelection match = matcher.Match(this, items, text, uniqueFullMatchOnly);
				if (match != null)
					return match;
			}
			return null;
		}

		/// <summary>Selects the item for the current typed text and refreshes the list.</summary>
		private void UpdateSelection() {
			string text = this.TypedText;
			if (list != null) {
				IntelliPromptCompletionList.SetTypedText(list, text);
				list.RefreshItemWidth();
			}
			CompletionSelection match = this.FindSelection(text, false);
			if ((match == null) && (text.Length == 0) && (items.Count > 0))
				match = new CompletionSelection(items[0], CompletionSelectionState.Partial);
			this.Selection = match;
		}

		public void Commit() {
			if (!isOpen)
				return;
			CompletionSelection current = selection;
			if (current == null) {
				this.Close(true);
				return;
			}
			ICompletionItem item = current.Item;
			string preText = item.AutoCompletePreText ?? item.Text ?? string.Empty;
			string postText = item.AutoCompletePostText ?? string.Empty;
			IEditorView targetView = view;
			int start = this.StartOffset;
			int end = Math.Max(start, targetView.Selection.EndOffset);
			this.Close(false);

			// Replace the typed text, leaving the caret between the pre- and post-text
			targetView.Selection.SelectRange(new TextRange(start, end));
			targetView.ReplaceSelectedText(TextChangeTypes.AutoComplete, preText + postText, new EditorViewTextChangeOptions(targetView) { CheckReadOnly = true });
			targetView.Selection.StartOffset = start + preText.Length;
			this.OnCommitted(EventArgs.Empty);
		}

		/// <summary>Called after the session committed.</summary>
		protected virtual void OnCommitted(EventArgs e) {
			EventHandler handler = this.Committed;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Occurs after the session committed.</summary>
		public event EventHandler Committed;

		/// <summary>Closes the session without inserting anything.</summary>
		public void Cancel() {
			this.Close(true);
		}

		public void Close(bool isCanceled) {
			if (!isOpen)
				return;
			isOpen = false;
			this.CloseDescriptionTip();
			if (popup != null) {
				popup.IsOpen = false;
				popup.Child = null;
				popup = null;
			}
			if (list != null) {
				list.SelectedItemChanged -= this.OnListSelectedItemChanged;
				list = null;
			}
			if (view != null) {
				view.SyntaxEditor.PreviewKeyDown -= this.OnEditorPreviewKeyDown;
				view.SyntaxEditor.PreviewTextInput -= this.OnEditorPreviewTextInput;
				view.Selection.SelectionChanged -= this.OnViewSelectionChanged;
				view.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
			}
		}

		public void Reposition() {
			if ((popup == null) || (view == null) || (view.CurrentSnapshot == null))
				return;
			int start = Math.Min(this.StartOffset, view.CurrentSnapshot.Length);
			IEditorViewLine line = view.GetViewLine(start);
			if (line == null)
				return;
			Rect bounds = view.TransformFromTextArea(line.GetCharacterBounds(start).Rect);
			popup.HorizontalOffset = bounds.Left + (list != null ? list.HorizontalOffset : 0);
			popup.VerticalOffset = bounds.Bottom;
		}

		public void SortItems() {
			List<ICompletionItem> sorted = new List<ICompletionItem>(items);
			sorted.Sort(delegate(ICompletionItem x, ICompletionItem y) { return string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase); });
			items.Clear();
			foreach (ICompletionItem item in sorted)
				items.Add(item);
		}

		public void CloseDescriptionTip() {
			if (descriptionTimer != null)
				descriptionTimer.Stop();
			if (descriptionPopup != null) {
				descriptionPopup.IsOpen = false;
				descriptionPopup = null;
			}
		}

		public void RestartDescriptionTipTimer() {
			this.CloseDescriptionTip();
			if (!isOpen || (list == null) || (selection == null) || (selection.Item.DescriptionProvider == null))
				return;
			if (descriptionTimer == null) {
				descriptionTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.Normal, this.OnDescriptionTimerTick, list.Dispatcher);
			}
			descriptionTimer.Start();
		}

		/// <summary>Shows the selected item's description next to the list.</summary>
		private void OnDescriptionTimerTick(object sender, EventArgs e) {
			descriptionTimer.Stop();
			if (!isOpen || (list == null) || (selection == null) || (selection.Item.DescriptionProvider == null))
				return;
			object content = selection.Item.DescriptionProvider.GetContent();
			if (content == null)
				return;
			Border border = new Border();
			border.Background = SystemColors.InfoBrush;
			border.BorderBrush = SystemColors.ControlDarkBrush;
			border.BorderThickness = new Thickness(1);
			border.Padding = new Thickness(3);
			border.MaxWidth = 400;
			border.Child = new ContentPresenter() { Content = content };
			descriptionPopup = new Popup();
			descriptionPopup.AllowsTransparency = true;
			descriptionPopup.PlacementTarget = list;
			descriptionPopup.Placement = PlacementMode.Right;
			descriptionPopup.Child = border;
			descriptionPopup.IsOpen = true;
		}

		private void OnListSelectedItemChanged(object sender, EventArgs e) {
			if (isApplyingSelection || (list == null))
				return;
			ICompletionItem item = list.SelectedItem;
			isApplyingSelection = true;
			try {
				this.Selection = (item != null ? new CompletionSelection(item, CompletionSelectionState.Full) : null);
			}
			finally {
				isApplyingSelection = false;
			}
		}

		/// <summary>Closes the session when the caret leaves the typed text, else matches the new typed text.</summary>
		private void OnViewSelectionChanged(object sender, EventArgs e) {
			if (!isOpen)
				return;
			int caret = view.Selection.EndOffset;
			int start = this.StartOffset;
			if ((caret < start) || !view.Selection.IsZeroLength) {
				this.Cancel();
				return;
			}
			// The typed text may not hold characters that end a word
			ITextSnapshot snapshot = view.CurrentSnapshot;
			for (int offset = start; offset < caret; offset++) {
				if (!this.IsWordCharacter(snapshot[offset])) {
					this.Cancel();
					return;
				}
			}
			this.UpdateSelection();
			this.Reposition();
		}

		private void OnEditorPreviewKeyDown(object sender, KeyEventArgs e) {
			if (!isOpen || e.Handled)
				return;
			switch (e.Key) {
				case Key.Escape:
					this.Cancel();
					e.Handled = true;
					break;
				case Key.Enter:
				case Key.Tab:
					if (selection != null) {
						this.Commit();
						e.Handled = true;
					}
					else
						this.Cancel();
					break;
				case Key.Up:
					if (list != null)
						list.SelectPreviousItem();
					e.Handled = true;
					break;
				case Key.Down:
					if (list != null)
						list.SelectNextItem();
					e.Handled = true;
					break;
			}
		}

		private void OnEditorPreviewTextInput(object sender, TextCompositionEventArgs e) {
			if (isOpen && !e.Handled)
				this.OnViewTextInput(view, e);
		}

		/// <summary>
		/// Called before text typed in the view is inserted: a character that ends a word commits a full selection and
		/// cancels otherwise; other characters extend the typed text.
		/// </summary>
		protected virtual void OnViewTextInput(IEditorView view, TextCompositionEventArgs e) {
			if ((e == null) || string.IsNullOrEmpty(e.Text))
				return;
			if (this.IsWordCharacter(e.Text[0]))
				return;
			if ((selection != null) && (selection.State == CompletionSelectionState.Full) && (this.TypedText.Length > 0))
				this.Commit();
			else
				this.Cancel();
		}
	}
}
