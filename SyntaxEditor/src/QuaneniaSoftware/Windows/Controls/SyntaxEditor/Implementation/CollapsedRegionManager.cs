using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>Provides a repository for tracking collapsed regions.</summary>
	internal class CollapsedRegionManager : ICollapsedRegionManager {
		private NormalizedTextVersionRangeCollection ranges = new NormalizedTextVersionRangeCollection();
		private FlagManager flags = new FlagManager();
		private Int32 lastRangeIndex;
		private ITagAggregator<ICollapsedRegionTag> tagAggregator;
		private ITextView view;

		/// <summary>
		/// Occurs after the regions have changed.
		/// </summary>
		public event EventHandler<TextSnapshotRangeEventArgs> RegionsChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="CollapsedRegionManager"/> class.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/> that provides the text being provided to the tagger.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public CollapsedRegionManager(ITextView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Initialize
			this.View = view;

			// Mark as attached
			this.flags.SetFlag(Flags.NeedsRefresh, true);

			// Get a tag aggregator
			this.tagAggregator = view.CreateTagAggregator<ICollapsedRegionTag>();
			this.tagAggregator.TagsChanged += this.tagAggregator_TagsChanged;

			// Hook events
			view.SyntaxEditor.DocumentChanged += this.View_DocumentChanged;
			view.SyntaxEditor.DocumentTextChanged += this.View_DocumentTextChanged;

			// Perform an initial synchronization
			this.Synchronize(view.CurrentSnapshot.SnapshotRange);
		}

		/// <summary>
		/// Occurs when the current document has been changed.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">An <see cref="EditorDocumentChangedEventArgs"/> that describes the document that was changed.</param>
		private void View_DocumentChanged(object sender, EditorDocumentChangedEventArgs e) {
			this.ranges.Clear();
			if (e.NewValue != null) {
				this.Synchronize(((ITextDocument)e.NewValue).CurrentSnapshot.SnapshotRange);
			}
		}

		/// <summary>
		/// Occurs when the document text has changed.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">A <see cref="EditorSnapshotChangedEventArgs"/> that describes the edit.</param>
		private void View_DocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e) {
			this.Synchronize(e.ChangedSnapshotRange);
		}

		/// <summary>
		/// Occurs when the tags changed.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">An <see cref="TagsChangedEventArgs"/> that describes the change.</param>
		private void tagAggregator_TagsChanged(object sender, TagsChangedEventArgs e) {
			this.Synchronize(e.SnapshotRange);
		}

		/// <summary>
		/// Occurs as the control is unloaded.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that describes the event arguments.</param>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private void View_Unloaded(object sender, RoutedEventArgs e) {
			this.Detach();
		}

		/// <summary>
		/// Synchronizes the ranges with any edits that have occurred.
		/// </summary>
		/// <param name="affectedSnapshotRange">The <see cref="TextSnapshotRange"/> that is affected by edits.</param>
		private void Synchronize(TextSnapshotRange affectedSnapshotRange) {
			lock (this.ranges) {
				// Get the updated tag collection
				var collapsedRegionTagCollection = this.tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { affectedSnapshotRange }), this.View);

				// Gather the new collection of impacted regions, which will be used for later notification
				var newRanges = new List<TextSnapshotRange>();
				if (collapsedRegionTagCollection != null) {
					foreach (var collapsedRegionTagSnapshotRange in collapsedRegionTagCollection) {
						var currentSnapshotRange = collapsedRegionTagSnapshotRange.SnapshotRange;
						if (!currentSnapshotRange.IsZeroLength) {
							newRanges.Add(collapsedRegionTagSnapshotRange.SnapshotRange);
						}
					}
				}

				// Synchronize it
				var normalizedRanges = new NormalizedTextSnapshotRangeCollection(newRanges, false);
				var notificationSnapshotRange = this.ranges.MergeRange(affectedSnapshotRange, normalizedRanges);
				if (!notificationSnapshotRange.IsDeleted) this.OnRegionsChanged(new TextSnapshotRangeEventArgs(notificationSnapshotRange));
			}
		}

		/// <summary>
		/// Detaches the manager from the view if it is still attached.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public void Detach() {
			// Check flag
			if (!this.flags.HasFlag(Flags.NeedsRefresh)) return;

			this.flags.SetFlag(Flags.NeedsRefresh, false);

			// Detach from the view
			this.DetachEvents();
		}

		/// <summary>
		/// Returns the collapsed region overlapping the specified <see cref="TextSnapshotOffset"/>.
		/// </summary>
		/// <param name="snapshotOffset">A <see cref="TextSnapshotOffset"/>.</param>
		/// <returns>A <see cref="TextSnapshotRange"/> representing the collapsed region overlapping the <see cref="TextSnapshotOffset"/>.</returns>
		public TextSnapshotRange GetCollapsedRange(TextSnapshotOffset snapshotOffset) {
			if (!this.flags.HasFlag(Flags.NeedsRefresh)) return TextSnapshotRange.Deleted;

			lock (this.ranges) {
				if (this.ranges.Count <= 0) return TextSnapshotRange.Deleted;
				if ((this.lastRangeIndex < this.ranges.Count) && (this.ranges[this.lastRangeIndex].Translate(snapshotOffset.Snapshot).Contains(snapshotOffset.Offset))) {
					// Return cached result
					return this.ranges[this.lastRangeIndex].Translate(snapshotOffset.Snapshot);
				}
				else {
					var index = this.ranges.FindIndex(snapshotOffset);
					if (index < 0) return TextSnapshotRange.Deleted;
					this.lastRangeIndex = index;
					return this.ranges[index].Translate(snapshotOffset.Snapshot);
				}
			}
		}

		/// <summary>
		/// Returns a collection of <see cref="TextSnapshotRange"/>s representing the collapsed regions that overlap the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		/// <returns>A <see cref="NormalizedTextSnapshotRangeCollection"/> representing the collapsed regions, or <c>null</c> if there are none.</returns>
		public NormalizedTextSnapshotRangeCollection GetCollapsedRanges(TextSnapshotRange snapshotRange) {
			if (!this.flags.HasFlag(Flags.NeedsRefresh)) return null;

			lock (this.ranges) {
				if (this.ranges.Count <= 0) return null;

				int i = this.ranges.FindIndex(new TextSnapshotOffset(snapshotRange.Snapshot, snapshotRange.StartOffset));
				if (i < 0) i = ~i;

				List<TextSnapshotRange> currentSnapshotRanges = null;
				while (i < this.ranges.Count) {
					var item = this.ranges[i].Translate(snapshotRange.Snapshot);
					if (!item.IsDeleted) {
						if (!item.OverlapsWith(snapshotRange)) break;
						if (currentSnapshotRanges == null) currentSnapshotRanges = new List<TextSnapshotRange>();
						currentSnapshotRanges.Add(item);
					}
					++i;
				}

				if (currentSnapshotRanges == null) return null;
				return new NormalizedTextSnapshotRangeCollection(currentSnapshotRanges, false);
			}
		}

		/// <summary>
		/// Unhooks the events attached to the view and the tag aggregator.
		/// </summary>
		protected virtual void DetachEvents() {
			this.View.SyntaxEditor.DocumentTextChanged -= this.View_DocumentTextChanged;
			this.View.SyntaxEditor.DocumentChanged -= this.View_DocumentChanged;
			this.tagAggregator.TagsChanged -= this.tagAggregator_TagsChanged;
			this.tagAggregator.Dispose();
		}

		/// <summary>
		/// Raises the <see cref="RegionsChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="TextSnapshotRangeEventArgs"/> that describes the event arguments.</param>
		protected virtual void OnRegionsChanged(TextSnapshotRangeEventArgs e) {
			var handler = this.RegionsChanged;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Gets the <see cref="ITextView"/> for which this <see cref="ICollapsedRegionManager"/> is handling collapsed regions.
		/// </summary>
		public ITextView View {
			get { return this.view; }
			private set { this.view = value; }
		}

		/// <summary>
		/// Manages behavioral flags.
		/// </summary>
		private class FlagManager {
			private Flags flags;

			/// <summary>
			/// Returns a value indicating if the specified flag is set.
			/// </summary>
			/// <param name="flag">A flag to test.</param>
			/// <returns><c>true</c> if the specified flag is set.</returns>
			internal Boolean HasFlag(Flags flag) {
				return ((this.flags & flag) == flag);
			}

			/// <summary>
			/// Sets the specified flag.
			/// </summary>
			/// <param name="flag">A flag to set.</param>
			/// <param name="value">A value indicating if the flag should be set.</param>
			internal void SetFlag(Flags flag, Boolean value) {
				if (value) {
					this.flags |= flag;
				}
				else {
					this.flags &= ~flag;
				}
			}
		}

		/// <summary>
		/// Represents a sorted collection of <see cref="ITextVersionRange"/> instances.
		/// </summary>
		public class NormalizedTextVersionRangeCollection {
			private List<ITextVersionRange> list = new List<ITextVersionRange>();

			/// <summary>
			/// Returns the index of the range at the specified <see cref="TextSnapshotOffset"/>.
			/// </summary>
			/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> to search.</param>
			/// <returns>The zero-based index of the range containing the specified <see cref="TextSnapshotOffset"/> if found; otherwise, the bitwise complement of the index at which such a range would be located, or <c>-1</c> if the collection holds no ranges.</returns>
			public Int32 FindIndex(TextSnapshotOffset snapshotOffset) {
				// Get a reference to the snapshot to work with
				var snapshot = snapshotOffset.Snapshot;

				var beginIndex = 0;
				var endIndex = this.list.Count - 1;

				while (beginIndex <= endIndex) {
					var index = (beginIndex + endIndex) / 2;
					var normalizedRange = this.list[index].Translate(snapshot);
					if (normalizedRange.IsDeleted) {
						// Remove it
						this.list.RemoveAt(index);
						--endIndex;
					}
					else if (normalizedRange.Contains(snapshotOffset.Offset)) {
						return index;
					}
					else if (normalizedRange.EndOffset <= snapshotOffset.Offset) {
						beginIndex = index + 1;
					}
					else {
						endIndex = index - 1;
					}
				}

				if (endIndex < 0) return -1;

				var lastNormalizedRange = this.list[endIndex].Translate(snapshot);
				if (lastNormalizedRange.EndOffset <= snapshotOffset.Offset) return ~(endIndex + 1);
				return ~endIndex;
			}

			/// <summary>
			/// Gets the number of elements contained in the <see cref="NormalizedTextVersionRangeCollection"/>.
			/// </summary>
			public Int32 Count {
				get { return this.list.Count; }
			}

			/// <summary>
			/// Merges the latest tagger results for an affected range into the collection.
			/// </summary>
			/// <param name="snapshotRange">The original affected <see cref="TextSnapshotRange"/>.</param>
			/// <param name="normalizedRanges">A <see cref="NormalizedTextSnapshotRangeCollection"/> with the latest ranges.</param>
			/// <returns>A <see cref="TextSnapshotRange"/> covering all ranges that were added or removed, or <see cref="TextSnapshotRange.Deleted"/> if nothing changed.</returns>
			public TextSnapshotRange MergeRange(TextSnapshotRange snapshotRange, NormalizedTextSnapshotRangeCollection normalizedRanges) {
				// Keep track of the lower and upper most impacted offsets
				var startOffset = Int32.MaxValue;
				var endOffset = 0;

				// Expand the affected range so that it covers the new ranges
				var snapshot = snapshotRange.Snapshot;
				var affectedStartOffset = Math.Min(snapshotRange.StartOffset, (normalizedRanges.Count > 0 ? normalizedRanges[0].StartOffset : snapshotRange.StartOffset));
				var affectedEndOffset = Math.Max(snapshotRange.EndOffset, (normalizedRanges.Count > 0 ? normalizedRanges[normalizedRanges.Count - 1].EndOffset : snapshotRange.EndOffset));
				snapshotRange = new TextSnapshotRange(snapshot, affectedStartOffset, affectedEndOffset);

				var index = this.FindIndex(new TextSnapshotOffset(snapshotRange.Snapshot, snapshotRange.StartOffset));
				if (index < 0) index = ~index;

				// Add or update entries in the list based on the latest tagger results
				var newIndex = 0;
				while ((index < this.list.Count) && (newIndex < normalizedRanges.Count)) {
					var item = this.list[index].Translate(snapshotRange.Snapshot);
					var newItem = normalizedRanges[newIndex];

					if (item.IsDeleted) {
						// Remove deleted entries
						this.list.RemoveAt(index);
						continue;
					}

					if (item.StartOffset >= snapshotRange.EndOffset) break;

					if (item.StartOffset == newItem.StartOffset) {
						if (item.EndOffset == newItem.EndOffset) {
							// Matching ranges, so just advance
							++index;
							++newIndex;
						}
						else if (item.EndOffset >= newItem.EndOffset) {
							// Remove the old item
							startOffset = Math.Min(startOffset, newItem.EndOffset);
							endOffset = Math.Max(endOffset, item.EndOffset);
							this.list.RemoveAt(index);
						}
						else {
							// Remove the old item
							startOffset = Math.Min(startOffset, item.EndOffset);
							endOffset = Math.Max(endOffset, newItem.EndOffset);
							this.list.RemoveAt(index);
						}
					}
					else if (item.StartOffset >= newItem.EndOffset) {
						// Insert the new one before the old item
						startOffset = Math.Min(startOffset, newItem.StartOffset);
						endOffset = Math.Max(endOffset, newItem.EndOffset);
						++newIndex;
						this.list.Insert(index++, newItem.ToVersionRange(TextRangeTrackingModes.DeleteWhenZeroLength | TextRangeTrackingModes.LineBased));
					}
					else {
						// Remove the old item
						startOffset = Math.Min(startOffset, item.StartOffset);
						endOffset = Math.Max(endOffset, item.EndOffset);
						this.list.RemoveAt(index);
					}
				}

				// Remove remaining old entries within the affected range
				while (index < this.list.Count) {
					var item = this.list[index].Translate(snapshotRange.Snapshot);
					if (!item.IsDeleted) {
						if (item.StartOffset >= snapshotRange.EndOffset) break;
						startOffset = Math.Min(startOffset, item.StartOffset);
						endOffset = Math.Max(endOffset, item.EndOffset);
					}
					this.list.RemoveAt(index);
				}

				// Insert the remaining new entries
				while (newIndex < normalizedRanges.Count) {
					var newItem = normalizedRanges[newIndex++];
					startOffset = Math.Min(startOffset, newItem.StartOffset);
					endOffset = Math.Max(endOffset, newItem.EndOffset);
					this.list.Insert(index++, newItem.ToVersionRange(TextRangeTrackingModes.DeleteWhenZeroLength | TextRangeTrackingModes.LineBased));
				}

				if (startOffset == Int32.MaxValue) return TextSnapshotRange.Deleted;
				return new TextSnapshotRange(snapshotRange.Snapshot, startOffset, endOffset);
			}

			/// <summary>
			/// Remove all items from the <see cref="NormalizedTextVersionRangeCollection"/>.
			/// </summary>
			public void Clear() {
				this.list.Clear();
			}

			/// <summary>
			/// Gets the <see cref="ITextVersionRange"/> item at the specified index.
			/// </summary>
			public ITextVersionRange this[int index] {
				get { return this.list[index]; }
			}
		}

		/// <summary>
		/// Indicates flags for storing manager behaviors.
		/// </summary>
		[Flags()]
		private enum Flags {
			/// <summary>
			/// No flags are set.
			/// </summary>
			None = 0,

			/// <summary>
			/// Whether the manager is still attached to the view.
			/// </summary>
			NeedsRefresh = 1,
		}
	}
}
