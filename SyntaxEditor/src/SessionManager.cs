using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

/// <summary>
/// Represents the default implementation of <see cref="IIntelliPromptManager"/>.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
internal class SessionManager : IIntelliPromptManager {
	private EditorFocusWatcher focusWatcher;
	private IntelliPromptSessionCollection sessions;

	/// <summary>
	/// Initializes a new instance of the <see cref="SessionManager"/> class.
	/// </summary>
	internal SessionManager() {
		this.sessions = new IntelliPromptSessionCollection();
		this.sessions.ItemAdded += new EventHandler<CollectionChangeEventArgs<IIntelliPromptSession>>(Sessions_Changed);
		this.sessions.ItemRemoved += new EventHandler<CollectionChangeEventArgs<IIntelliPromptSession>>(Sessions_Changed);
	}

	/// <summary>
	/// Determines whether any open session would like the focus.
	/// </summary>
	/// <returns><see langword="true"/> if a session would like the focus; otherwise, <see langword="false"/>.</returns>
	private bool DetermineSessionWantsFocus() {
		foreach (IIntelliPromptSession session in this.sessions) {
			if (session.ClosesOnLostFocus) return true;
		}

		return false;
	}

	/// <summary>
	/// Gets the syntax editor associated with the first session that is available.
	/// </summary>
	/// <returns>A <see cref="SyntaxEditor"/> representing the syntax editor associated with the first session that is available.</returns>
	private SyntaxEditor GetSessionSyntaxEditor() {
		foreach (IIntelliPromptSession session in this.sessions) {
			if ((session.View != null) && (session.View.SyntaxEditor != null)) return session.View.SyntaxEditor;
		}
		return null;
	}

	/// <summary>
	/// Occurs when the focus has left the syntax editor and its related popups.
	/// </summary>
	private void FocusWatcher_FocusLost(object sender, EventArgs e) {
		// Close all open sessions that want to close on lost focus
		foreach (IIntelliPromptSession session in this.sessions.ToArray()) {
			if (session.ClosesOnLostFocus && session.IsOpen) session.Close(true);
		}
	}

	/// <summary>
	/// Occurs when the collection changes.
	/// </summary>
	private void Sessions_Changed(object sender, CollectionChangeEventArgs<IIntelliPromptSession> e) => this.UpdateMonitorState();

	private void UpdateMonitorState() {
		// Determine if a session will need the focus
		bool sessionWantsFocus = this.DetermineSessionWantsFocus();

		if ((this.focusWatcher != null) == sessionWantsFocus) return;

		if (sessionWantsFocus) {
			SyntaxEditor syntaxEditor = this.GetSessionSyntaxEditor();
			if (syntaxEditor != null) {
				this.focusWatcher = new EditorFocusWatcher(syntaxEditor);
				this.focusWatcher.AddFocusLostHandler(new EventHandler(this.FocusWatcher_FocusLost));
				this.focusWatcher.RaiseFocusLost();
			}
			return;
		}

		this.focusWatcher.RemoveFocusLostHandler(new EventHandler(this.FocusWatcher_FocusLost));
		this.focusWatcher.Dispose();
		this.focusWatcher = null;
	}
	#region IIntelliPromptManager Implementation

	/// <summary>
	/// Closes all open sessions.
	/// </summary>
	public void CloseAllSessions() => this.sessions.Close();

	/// <summary>
	/// Closes all open sessions of the specified type.
	/// </summary>
	/// <param name="sessionType">The type of sessions to close.</param>
	public void CloseSessions(IIntelliPromptSessionType sessionType) => this.sessions.Close(sessionType, null);

	/// <summary>
	/// Repositions all open sessions.
	/// </summary>
	public void RepositionAll() => this.sessions.Reposition();

	/// <summary>
	/// Gets the <see cref="IIntelliPromptSessionCollection"/> for open sessions. 
	/// </summary>
	/// <value>A <see cref="IIntelliPromptSessionCollection"/> containing all open sessions.</value>
	public IIntelliPromptSessionCollection Sessions => this.sessions;
	#endregion

	/// <summary>
	/// Provides the ability to monitor focus management.
	/// </summary>
	private class EditorFocusWatcher : DisposableObject {
		private UIElement lastFocusedElement;
		private SyntaxEditor syntaxEditor;
		private EventHandler focusLost;

		/// <summary>
		/// Adds a handler that is called when the focus has left the syntax editor and its related popups.
		/// </summary>
		public void AddFocusLostHandler(EventHandler value) {
			EventHandler oldHandler;
			EventHandler currentHandler = this.focusLost;
			do {
				oldHandler = currentHandler;
				EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
				currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.focusLost, newHandler, oldHandler);
			} while (currentHandler != oldHandler);
		}

		/// <summary>
		/// Removes a handler that was added with <see cref="AddFocusLostHandler"/>.
		/// </summary>
		public void RemoveFocusLostHandler(EventHandler value) {
			EventHandler oldHandler;
			EventHandler currentHandler = this.focusLost;
			do {
				oldHandler = currentHandler;
				EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
				currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.focusLost, newHandler, oldHandler);
			} while (currentHandler != oldHandler);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorFocusWatcher"/> class.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> to monitor.</param>
		public EditorFocusWatcher(SyntaxEditor syntaxEditor) {
			if (syntaxEditor == null) throw new ArgumentNullException("");
			this.syntaxEditor = syntaxEditor;
		}

		/// <summary>
		/// Sets the element that last had focus.
		/// </summary>
		private void SetLastFocusedElement(UIElement value) {
			if (this.lastFocusedElement != value) {
				if (this.lastFocusedElement != null) BrushFactory.InvokeOnDispatcher<object>(this.lastFocusedElement, new Action<object>(this.DetachLostFocusHandler), null);
				this.lastFocusedElement = value;
				if (this.lastFocusedElement != null) this.lastFocusedElement.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.LastFocusedElement_LostKeyboardFocus);
			}
		}

		/// <summary>
		/// Occurs when <see cref="lastFocusedElement"/> has lost the keyboard focus.
		/// </summary>
		private void LastFocusedElement_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => this.RaiseFocusLost();

		/// <summary>
		/// Frees the unmanaged resources (and optionally the managed resources) used by the object.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			this.SetLastFocusedElement(null);
		}

		/// <summary>
		/// Determines whether the focus is within the syntax editor or within a popup that belongs to it.
		/// </summary>
		/// <returns><see langword="true"/> if the focus is within the syntax editor; otherwise <see langword="false"/>.</returns>
		/// <remarks>Popups are followed through their placement targets, so nested popups opened from the syntax editor count as well.</remarks>
		public bool IsFocusWithinEditor() {
			if (BrushFactory.HasKeyboardFocusWithin(this.syntaxEditor)) return true;

			UIElement focusedElement = BrushFactory.GetFocusedElement() as UIElement;
			if (focusedElement == null) return false;

			Popup popup = VisualTreeHelperExtended.GetAncestorPopup(focusedElement);
			if (popup == null) return false;

			UIElement element = popup.PlacementTarget;
			while (element != null) {
				if (this.syntaxEditor.IsAncestorOf(element)) return true;

				popup = VisualTreeHelperExtended.GetAncestorPopup(element);
				element = (popup != null ? popup.PlacementTarget : null);
			}

			return false;
		}

		/// <summary>
		/// Tracks the focused element while the focus is within the syntax editor; otherwise notifies the handlers that the focus was lost.
		/// </summary>
		public void RaiseFocusLost() {
			if (this.IsFocusWithinEditor()) {
				UIElement focusedElement = BrushFactory.GetFocusedElement() as UIElement;
				if (focusedElement != null) {
					this.SetLastFocusedElement(focusedElement);
					return;
				}
			}

			this.SetLastFocusedElement(null);
			EventHandler handler = this.focusLost;
			if (handler != null) handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Detaches the lost focus handler from <see cref="lastFocusedElement"/>.
		/// </summary>
		private void DetachLostFocusHandler(object state) => this.lastFocusedElement.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(this.LastFocusedElement_LostKeyboardFocus);
	}
}
