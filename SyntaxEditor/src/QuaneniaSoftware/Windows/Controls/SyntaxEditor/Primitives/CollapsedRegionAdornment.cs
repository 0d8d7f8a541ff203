/*
 * Turns left clicks on a non-focusable content control, which stands for a collapsed outlining
 * region, into editor actions. Each click translates the captured region range to the document's
 * current snapshot, finds the outlining node at its start offset and gets the view from the parent
 * EditorHost. A double click expands the node and moves the caret to the region start, while a
 * single click selects the whole region. The click is marked handled first, so it is swallowed
 * even when no node or view is found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// Represents an adornment within a <see cref="SyntaxEditor"/> that shows a collapsed region summary.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class CollapsedRegionAdornment : System.Windows.Controls.ContentControl
	{
		/// <summary>
		/// Makes a translated range report deleted once its text shrinks to zero length, and tracks
		/// it by whole lines.
		/// </summary>
		private const TextRangeTrackingModes snapshotRangeTrackingModes = TextRangeTrackingModes.DeleteWhenZeroLength | TextRangeTrackingModes.LineBased;

		/// <summary>
		/// Starts a day in the past, so the first click is not taken as a double click unless the
		/// threshold exceeds a day.
		/// </summary>
		private DateTime lastClickTime = DateTime.Now.AddDays(-1);
		private TagSnapshotRange<RegionTag> tagRange;

		/// <summary>
		/// Initializes the <see cref="CollapsedRegionAdornment"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static CollapsedRegionAdornment()
		{
			Control.IsTabStopProperty.OverrideMetadata(typeof(CollapsedRegionAdornment), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CollapsedRegionAdornment), new FrameworkPropertyMetadata(typeof(CollapsedRegionAdornment)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(CollapsedRegionAdornment), new FrameworkPropertyMetadata(false));
		}

		internal CollapsedRegionAdornment(TagSnapshotRange<RegionTag> tagRange)
		{
			if (tagRange == null)
				throw new ArgumentNullException("tagRange");
			this.tagRange = tagRange;
		}

		/// <summary>
		/// Called before the MouseLeftButtonDown event occurs.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			e.Handled = true;

			// With a 500 ms threshold, a click 300 ms after the last one counts as a double click,
			// and one 600 ms after does not.
			var doubleClick = (DateTime.Now.Subtract(lastClickTime).TotalMilliseconds < BrushFactory.GetDoubleClickTime());
			lastClickTime = DateTime.Now;

			IOutliningNode outliningNode = null;
			var document = tagRange.SnapshotRange.Snapshot.Document as IEditorDocument;
			if (document != null)
			{
				// Find the outlining node
				if ((document.OutliningManager != null))
				{
					// The tag range may belong to an older snapshot, so its start offset is valid
					// only after translation.
					var trackingSnapshotRange = tagRange.SnapshotRange.TranslateTo(document.CurrentSnapshot, snapshotRangeTrackingModes);
					if (!trackingSnapshotRange.IsDeleted)
					{
						outliningNode = document.OutliningManager.RootNode.FindNodeRecursive(trackingSnapshotRange.StartOffset);
					}
				}
			}

			// Make sure we have a valid outlining node
			if (outliningNode == null)
				return;

			IEditorView view = null;
			var hostElement = Parent as EditorHost;
			if (hostElement != null)
				view = hostElement.View as IEditorView;
			if (view == null)
				return;

			var snapshotRange = outliningNode.SnapshotRange;
			// Translates only when the node's document is the view's document, and otherwise keeps
			// the node's own snapshot range.
			if (snapshotRange.Snapshot.Document == view.CurrentSnapshot.Document)
				snapshotRange = snapshotRange.TranslateTo(view.CurrentSnapshot, snapshotRangeTrackingModes);

			// Focus the view
			view.Focus();

			if (doubleClick)
			{
				if (!outliningNode.Definition.IsCollapsible)
					return;

				// The node is expanded before the deleted check, so it still expands when the
				// range has been deleted.
				outliningNode.IsCollapsed = false;

				if (snapshotRange.IsDeleted)
					return;

				view.Selection.StartOffset = snapshotRange.StartOffset;
			}
			else
			{
				if (snapshotRange.IsDeleted)
					return;

				// ContinuousStream selects the region as one block of text from its start to its
				// end.
				view.Selection.SelectRange(snapshotRange.TextRange, SelectionModes.ContinuousStream);
			}
		}
	}
}
