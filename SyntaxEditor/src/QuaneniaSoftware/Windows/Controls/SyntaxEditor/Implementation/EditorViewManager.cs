using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// provides a class to manage the arrangement of <see cref="EditorView"/> instances in a <see cref="SyntaxEditor"/>.
	/// </summary>
	// FOR INTERNAL USE ONLY
	internal class EditorViewManager
	{
		// Members
		private EditorView activeView;
		private EditorView viewLeft;
		private EditorView viewDefault;
		private EditorView viewUpperLeft;
		private EditorView viewUpper;

		/// <summary>
		/// Gets or sets the active view.
		/// </summary>
		/// <value>The active <see cref="EditorView"/>.</value>
		internal EditorView ActiveView
		{
			get
			{
				// With no explicit active view the default view is adopted on first read and
				// marked active; this stays null when no default view exists.
				if (this.activeView == null)
				{
					this.activeView = this.viewDefault;
					if (this.activeView != null)
					{
						this.activeView.IsActive = true;
					}
				}

				return this.activeView;
			}

			set
			{
				// Null assignments are ignored, so the active view can only be cleared through
				// RemoveView.
				if ((value == null) || (this.activeView == value))
				{
					return;
				}

				EditorView previousView = this.activeView;
				if (previousView != null)
				{
					previousView.IsActive = false;
				}

				this.activeView = value;
				this.activeView.IsActive = true;

				// Move the focus along if the previous view had it
				if ((previousView != null) && previousView.IsKeyboardFocusWithin)
				{
					this.activeView.Focus();
				}
			}
		}

		/// <summary>
		/// Adds an <see cref="EditorView"/> instance to the editor.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		/// <param name="placement">An indicator of where to place the view.</param>
		private void AddView(SyntaxEditor syntaxEditor, EditorViewPlacement placement)
		{
			// Adding is idempotent: a placement that already has a view is left as is and no event
			// is raised.
			if (this.HasView(placement))
			{
				return;
			}

			var view = new EditorView(syntaxEditor, placement);
			switch (placement)
			{
				case EditorViewPlacement.Default:
					this.viewDefault = view;
					break;

				case EditorViewPlacement.Left:
					this.viewLeft = view;
					break;

				case EditorViewPlacement.Upper:
					this.viewUpper = view;
					break;

				case EditorViewPlacement.UpperLeft:
					this.viewUpperLeft = view;
					break;
			}

			// The field is assigned before these notifications so handlers already see the new
			// view through GetView.
			syntaxEditor.OnViewChanged(view, null);

			this.UpdateSplitAvailability(syntaxEditor);

			TextViewEventArgs eventArgs = new TextViewEventArgs(view);
			eventArgs.RoutedEvent = SyntaxEditor.ViewOpenedEvent;
			eventArgs.Source = syntaxEditor;
			syntaxEditor.RaiseEvent(eventArgs);
			syntaxEditor.InvalidateArrange();
		}

		/// <summary>
		/// Removes an <see cref="EditorView"/> instance from the editor.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		/// <param name="placement">An indicator of where to remove the view.</param>
		private void RemoveView(SyntaxEditor syntaxEditor, EditorViewPlacement placement)
		{
			if (!this.HasView(placement))
			{
				return;
			}

			EditorView view = this.GetView(placement);
			view.IsActive = false;

			// Removing the default view clears the active view so the ActiveView getter can pick a
			// new default later; removing any other view hands activation back to the default view
			// first, before this view is detached.
			if (view.Placement == EditorViewPlacement.Default)
			{
				this.activeView = null;
			}
			else
			{
				syntaxEditor.ActivateView(this.viewDefault);
			}

			// Detaching happens before the field is cleared, so GetView still returns this view
			// during detachment.
			view.Detaching();

			switch (placement)
			{
				case EditorViewPlacement.Default:
					this.viewDefault = null;
					break;

				case EditorViewPlacement.Left:
					this.viewLeft = null;
					break;

				case EditorViewPlacement.Upper:
					this.viewUpper = null;
					break;

				case EditorViewPlacement.UpperLeft:
					this.viewUpperLeft = null;
					break;
			}

			// The old view is passed as the second argument once its field is null, mirroring the
			// added-view call in AddView.
			syntaxEditor.OnViewChanged(null, view);
			this.UpdateSplitAvailability(syntaxEditor);
			syntaxEditor.InvalidateArrange();
		}

		/// <summary>
		/// Gets the view instance at the specified indicator.
		/// </summary>
		/// <param name="placement">An indicator of view to retrieve.</param>
		/// <returns>The <see cref="EditorView"/> instance, or <c>null</c> if none is defined.</returns>
		internal EditorView GetView(EditorViewPlacement placement)
		{
			switch (placement)
			{
				case EditorViewPlacement.Default:
					return this.viewDefault;
				case EditorViewPlacement.Upper:
					return this.viewUpper;
				case EditorViewPlacement.Left:
					return this.viewLeft;
				case EditorViewPlacement.UpperLeft:
					return this.viewUpperLeft;
				default:
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a horizontal split is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if a horizontal split is active; otherwise, <c>false</c>.
		/// </value>
		private bool HasHorizontalSplit
		{
			get
			{
				return this.HasView(EditorViewPlacement.Upper);
			}
		}

		/// <summary>
		/// Gets a value indicating whether a vertical split is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if a vertical split is active; otherwise, <c>false</c>.
		/// </value>
		private bool HasVerticalSplit
		{
			get
			{
				return this.HasView(EditorViewPlacement.Left);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the control has any views.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control has any views; otherwise, <c>false</c>.
		/// </value>
		private bool HasViews
		{
			get
			{
				return (this.viewDefault != null) ||
					(this.viewUpper != null) ||
					(this.viewLeft != null) ||
					(this.viewUpperLeft != null);
			}
		}

		/// <summary>
		/// Refreshes the views.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		internal void RefreshViews(SyntaxEditor syntaxEditor) => this.UpdateViews(syntaxEditor);

		/// <summary>
		/// Asks each view to invalidate the rendering of the specified range.
		/// </summary>
		/// <param name="range">The <see cref="TextSnapshotRange"/> to invalidate.</param>
		internal void InvalidateRange(TextSnapshotRange range)
		{
			// The delegate is created lazily and the work is queued through
			// BrushFactory.InvokeAsync rather than run here, so the views are only touched when
			// the queued operation runs, reading whichever views exist at that time.
			Action<object> operation = null;
			RangeUpdater updater = new RangeUpdater();
			updater.Range = range;
			updater.Owner = this;

			// Reading ActiveView can itself make the default view active when none is set yet;
			// with no views at all nothing is queued and the invalidation is dropped.
			IEditorView view = this.ActiveView;
			if ((view != null) && (view.SyntaxEditor != null))
			{
				SyntaxEditor syntaxEditor = view.SyntaxEditor;
				if (operation == null)
				{
					operation = new Action<object>(updater.ApplyRange);
				}

				BrushFactory.InvokeAsync<object>(syntaxEditor, operation, null);
			}
		}

		/// <summary>
		/// Invalidates the rendering of all views.
		/// </summary>
		internal void InvalidateAll() => this.InvalidateRange(TextSnapshotRange.Deleted);

		/// <summary>
		/// Handles when a snapshot has changed by updating each view.
		/// </summary>
		/// <param name="eventArgs">A <see cref="TextSnapshotChangedEventArgs"/> that contains the event data.</param>
		internal void OnSnapshotChanged(TextSnapshotChangedEventArgs eventArgs)
		{
			Action<object> operation = null;
			SnapshotUpdater updater = new SnapshotUpdater();
			updater.ChangeArgs = eventArgs;
			updater.Owner = this;

			IEditorView view = this.ActiveView;
			if ((view != null) && (view.SyntaxEditor != null))
			{
				SyntaxEditor syntaxEditor = view.SyntaxEditor;
				if (operation == null)
				{
					operation = new Action<object>(updater.ApplySnapshot);
				}

				BrushFactory.InvokeAsync<object>(syntaxEditor, operation, null);
			}
		}

		/// <summary>
		/// Adds, moves or removes the horizontal split based on the editor's horizontal split percentage.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		internal void ApplyHorizontalSplit(SyntaxEditor syntaxEditor)
		{
			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;

			// Splits need an existing default view; before UpdateViews has created one this does
			// nothing and raises no event.
			if (!this.HasViews)
			{
				return;
			}

			double percentage = syntaxEditor.HorizontalSplitPercentage;
			// A percentage of exactly zero means no split; any other value either adds the split
			// or, when it already exists, counts as a move.
			if (percentage != 0)
			{
				if (this.HasHorizontalSplit)
				{
					splitMoved = true;
				}
				else
				{
					splitAdded = true;
					// With a vertical split already present, a horizontal split needs four panes,
					// so the upper-left view is added alongside the upper view.
					if (!this.HasVerticalSplit)
					{
						this.AddView(syntaxEditor, EditorViewPlacement.Upper);
					}
					else
					{
						this.AddView(syntaxEditor, EditorViewPlacement.Upper);
						this.AddView(syntaxEditor, EditorViewPlacement.UpperLeft);
					}
				}
			}
			else
			{
				splitRemoved = true;
				if (!this.HasVerticalSplit)
				{
					this.RemoveView(syntaxEditor, EditorViewPlacement.Upper);
				}
				else
				{
					// The upper-left view goes first so that, when the upper view is removed, both
					// split-dependent views are already gone.
					this.RemoveView(syntaxEditor, EditorViewPlacement.UpperLeft);
					this.RemoveView(syntaxEditor, EditorViewPlacement.Upper);
				}
			}

			if (splitAdded)
			{
				// New panes start scrolled to match the pane beneath them: upper follows default
				// and upper-left follows left.
				if (!this.HasVerticalSplit)
				{
					this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				}
				else
				{
					this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Left).FirstVisiblePosition;
				}

				// Only one event is raised per call, in add, move, remove order of precedence.
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, syntaxEditor));
				return;
			}

			if (splitMoved)
			{
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, syntaxEditor));
				return;
			}

			if (splitRemoved)
			{
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, syntaxEditor));
			}
		}

		/// <summary>
		/// Lays out each view.
		/// </summary>
		internal void LayoutViews()
		{
			foreach (EditorView view in this.Views)
			{
				view.Layout();
			}
		}

		/// <summary>
		/// Prepares each view.
		/// </summary>
		internal void PrepareViews()
		{
			foreach (EditorView view in this.Views)
			{
				view.Prepare();
			}
		}

		/// <summary>
		/// Adds, moves or removes the vertical split based on the editor's vertical split percentage.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		internal void ApplyVerticalSplit(SyntaxEditor syntaxEditor)
		{
			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;

			if (!this.HasViews)
			{
				return;
			}

			double percentage = syntaxEditor.VerticalSplitPercentage;
			if (percentage != 0)
			{
				if (this.HasVerticalSplit)
				{
					splitMoved = true;
				}
				else
				{
					splitAdded = true;
					// Mirror of the horizontal case: with an upper pane present the upper-left
					// pane is needed too.
					if (!this.HasHorizontalSplit)
					{
						this.AddView(syntaxEditor, EditorViewPlacement.Left);
					}
					else
					{
						this.AddView(syntaxEditor, EditorViewPlacement.Left);
						this.AddView(syntaxEditor, EditorViewPlacement.UpperLeft);
					}
				}
			}
			else
			{
				splitRemoved = true;
				if (!this.HasHorizontalSplit)
				{
					this.RemoveView(syntaxEditor, EditorViewPlacement.Left);
				}
				else
				{
					this.RemoveView(syntaxEditor, EditorViewPlacement.UpperLeft);
					this.RemoveView(syntaxEditor, EditorViewPlacement.Left);
				}
			}

			if (splitAdded)
			{
				if (!this.HasHorizontalSplit)
				{
					// New panes start scrolled to match the pane beside them: left follows default
					// and upper-left follows upper.
					this.GetView(EditorViewPlacement.Left).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				}
				else
				{
					this.GetView(EditorViewPlacement.Left).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition;
				}

				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, syntaxEditor));
				return;
			}

			if (splitMoved)
			{
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, syntaxEditor));
				return;
			}

			if (splitRemoved)
			{
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, syntaxEditor));
			}
		}

		/// <summary>
		/// Suspends each view.
		/// </summary>
		internal void SuspendViews()
		{
			foreach (EditorView view in this.Views)
			{
				view.Suspend();
			}
		}

		/// <summary>
		/// Resumes each view and invalidates all renderings.
		/// </summary>
		internal void ResumeViews()
		{
			foreach (EditorView view in this.Views)
			{
				view.Resume();
			}

			this.InvalidateAll();
		}

		/// <summary>
		/// Updates the views, creating the default view if there are none and otherwise removing any split views.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		internal void UpdateViews(SyntaxEditor syntaxEditor)
		{
			// The first call creates only the default view; later calls strip every split view and
			// keep the default view.
			if (!this.HasViews)
			{
				this.AddView(syntaxEditor, EditorViewPlacement.Default);
				return;
			}

			if (this.HasView(EditorViewPlacement.Upper))
			{
				this.RemoveView(syntaxEditor, EditorViewPlacement.Upper);
			}

			if (this.HasView(EditorViewPlacement.UpperLeft))
			{
				this.RemoveView(syntaxEditor, EditorViewPlacement.UpperLeft);
			}

			if (this.HasView(EditorViewPlacement.Left))
			{
				this.RemoveView(syntaxEditor, EditorViewPlacement.Left);
			}
		}

		/// <summary>
		/// Applies the specified flags to each view.
		/// </summary>
		/// <param name="showSelectionWhenInactive">Whether a view shows its selection while inactive.</param>
		/// <param name="isOverwriteMode">Whether the views are in overwrite mode.</param>
		internal void ApplyViewFlags(bool showSelectionWhenInactive, bool isOverwriteMode)
		{
			foreach (EditorView view in this.Views)
			{
				view.ApplyFlags(showSelectionWhenInactive, isOverwriteMode);
			}
		}

		/// <summary>
		/// Updates whether the default view may be split and clears splits that are no longer allowed.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/>.</param>
		internal void UpdateSplitAvailability(SyntaxEditor syntaxEditor)
		{
			EditorView view = this.viewDefault;
			if (view != null)
			{
				// The default view may offer a split only when the editor allows it and that split
				// is not already open.
				view.CanSplitHorizontally = syntaxEditor.CanSplitHorizontally && (syntaxEditor.HorizontalSplitPercentage == 0);
				view.CanSplitVertically = syntaxEditor.CanSplitVertically && (syntaxEditor.VerticalSplitPercentage == 0);
			}

			// Turning off splitting while a split is open resets the percentage to zero, which is
			// expected to remove the split through the apply methods.
			if (!syntaxEditor.CanSplitHorizontally && this.HasHorizontalSplit)
			{
				syntaxEditor.HorizontalSplitPercentage = 0;
			}

			if (!syntaxEditor.CanSplitVertically && this.HasVerticalSplit)
			{
				syntaxEditor.VerticalSplitPercentage = 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether a specified view is present.
		/// </summary>
		/// <param name="placement">An indicator of where to find the view.</param>
		/// <returns>
		/// <c>true</c> if a view is present at the specified placement indicator, <c>false</c> otherwise.
		/// </returns>
		private bool HasView(EditorViewPlacement placement) => !(this.GetView(placement) == null);

		/// <summary>
		/// Gets the collection of active <see cref="EditorView"/> instances.
		/// </summary>
		/// <value>A list of <see cref="EditorView"/>s.</value>
		internal ICollection<EditorView> Views
		{
			get
			{
				// A fresh list is built on each read in upper-left, upper, left, default order, so
				// callers may iterate it while views are added or removed.
				List<EditorView> views = new List<EditorView>();
				if (this.viewUpperLeft != null)
				{
					views.Add(this.viewUpperLeft);
				}

				if (this.viewUpper != null)
				{
					views.Add(this.viewUpper);
				}

				if (this.viewLeft != null)
				{
					views.Add(this.viewLeft);
				}

				if (this.viewDefault != null)
				{
					views.Add(this.viewDefault);
				}

				return views;
			}
		}

		/// <summary>
		/// Initializes a new <see cref="EditorViewManager"/> instance.
		/// </summary>
		public EditorViewManager()
		{
		}

		private sealed class RangeUpdater
		{
			public EditorViewManager Owner;
			public TextSnapshotRange Range;

			public RangeUpdater()
			{
			}

			public void ApplyRange(object state)
			{
				// A deleted range is the signal from InvalidateAll to repaint every view
				// regardless of which document it shows.
				if (this.Range.IsDeleted)
				{
					// Invalidate everything
					if (this.Owner.viewUpperLeft != null)
					{
						this.Owner.viewUpperLeft.InvalidateRendering();
					}

					if (this.Owner.viewUpper != null)
					{
						this.Owner.viewUpper.InvalidateRendering();
					}

					if (this.Owner.viewLeft != null)
					{
						this.Owner.viewLeft.InvalidateRendering();
					}

					if (this.Owner.viewDefault != null)
					{
						this.Owner.viewDefault.InvalidateRendering();
					}

					return;
				}

				// Only views whose current snapshot belongs to the same document as the range are
				// invalidated, so a range from another document leaves them untouched.
				if ((this.Owner.viewUpperLeft != null) && (this.Range.Snapshot.Document == this.Owner.viewUpperLeft.CurrentSnapshot.Document))
				{
					((TextView)this.Owner.viewUpperLeft).InvalidateRendering(this.Range);
				}

				if ((this.Owner.viewUpper != null) && (this.Range.Snapshot.Document == this.Owner.viewUpper.CurrentSnapshot.Document))
				{
					((TextView)this.Owner.viewUpper).InvalidateRendering(this.Range);
				}

				if ((this.Owner.viewLeft != null) && (this.Range.Snapshot.Document == this.Owner.viewLeft.CurrentSnapshot.Document))
				{
					((TextView)this.Owner.viewLeft).InvalidateRendering(this.Range);
				}

				if ((this.Owner.viewDefault != null) && (this.Range.Snapshot.Document == this.Owner.viewDefault.CurrentSnapshot.Document))
				{
					((TextView)this.Owner.viewDefault).InvalidateRendering(this.Range);
				}
			}
		}

		private sealed class SnapshotUpdater
		{
			public EditorViewManager Owner;
			public TextSnapshotChangedEventArgs ChangeArgs;

			public SnapshotUpdater()
			{
			}

			/// <summary>
			/// Every existing view receives the change, in the same upper-left, upper, left,
			/// default order used by Views.
			/// </summary>
			public void ApplySnapshot(object state)
			{
				if (this.Owner.viewUpperLeft != null)
				{
					((TextView)this.Owner.viewUpperLeft).OnSnapshotChanged(this.ChangeArgs.NewSnapshot, this.ChangeArgs.TextChange);
				}

				if (this.Owner.viewUpper != null)
				{
					((TextView)this.Owner.viewUpper).OnSnapshotChanged(this.ChangeArgs.NewSnapshot, this.ChangeArgs.TextChange);
				}

				if (this.Owner.viewLeft != null)
				{
					((TextView)this.Owner.viewLeft).OnSnapshotChanged(this.ChangeArgs.NewSnapshot, this.ChangeArgs.TextChange);
				}

				if (this.Owner.viewDefault != null)
				{
					((TextView)this.Owner.viewDefault).OnSnapshotChanged(this.ChangeArgs.NewSnapshot, this.ChangeArgs.TextChange);
				}
			}
		}
	}
}
