using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Extensions;
using QuaneniaSoftware.Windows.Media;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid
{
	public class TreeListViewColumnCollection : DeferrableObservableCollection<TreeListViewColumn>
	{
		/// <summary>
		/// Occurs when a property value of an item in the collection changes.
		/// </summary>
		[Description("Occurs when a property value of an item in the collection changes")]
		public event PropertyChangedEventHandler ItemPropertyChanged;

		/// <summary>
		/// Clears the collection.
		/// </summary>
		protected override void ClearItems() {
			foreach (TreeListViewColumn item in this) {
				item.Reset();
				item.PropertyChanged -= OnItemPropertyChanged;
			}

			InvalidateLastMeasuredWidth();
			base.ClearItems();
		}

		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The item to insert.</param>
		/// <remarks>The default implementation of this method fires a <see cref="DeferrableObservableCollection{T}.CollectionChanged"/> event.  If this method is overridden, <see cref="ObservableCollection{T}.OnCollectionChanged"/> should also be called by the overridden implementation.</remarks>
		protected override void InsertItem(int index, TreeListViewColumn item) {
			const string errorResources = "";

			int lastIndex = this.Count;
			if ((index < 0) || (index > lastIndex))
				throw new ArgumentOutOfRangeException(LocalizedStrings.GetString(errorResources, 1));
			if (item == null)
				throw new ArgumentNullException(LocalizedStrings.GetString(errorResources, 2));
			if (item.Index != -1)
				throw new InvalidOperationException(LocalizedStrings.GetString(errorResources, 3));

			BeginUpdate();
			try {
				InvalidateLastMeasuredWidth();
				base.InsertItem(index, item);

				// Update indexes
				for (int i = index; i < this.Count; i++) {
					TreeListViewColumn tempItem = this[i];
					if (tempItem != null)
						tempItem.Index = i;
				}

				// Monitor for changes
				item.PropertyChanged += OnItemPropertyChanged;
			}
			finally { EndUpdate(); }
		}

		/// <summary>
		/// Moves the item at the specified index to a new location in the collection.
		/// </summary>
		/// <param name="oldIndex">The zero-based index specifying the location of the item to be moved.</param>
		/// <param name="newIndex">The zero-based index specifying the new location of the item.</param>
		/// <remarks>The default implementation of this method fires a <see cref="DeferrableObservableCollection{T}.CollectionChanged"/> event.  If this method is overridden, <see cref="ObservableCollection{T}.OnCollectionChanged"/> should also be called by the overridden implementation.</remarks>
		protected override void MoveItem(int oldIndex, int newIndex) {
			const string errorResources = "";

			int lastIndex = this.Count;
			if ((oldIndex < 0) || (oldIndex >= lastIndex))
				throw new ArgumentOutOfRangeException(LocalizedStrings.GetString(errorResources, 1));
			if ((newIndex < 0) || (newIndex >= lastIndex))
				throw new ArgumentOutOfRangeException(LocalizedStrings.GetString(errorResources, 2));

			// Nothing to move if the indexes are the same
			if (oldIndex == newIndex)
				return;

			base.MoveItem(oldIndex, newIndex);

			// Update indexes
			int startIndex = Math.Min(oldIndex, newIndex);
			int endIndex = Math.Max(oldIndex, newIndex);
			for (int i = startIndex; i <= endIndex; i++) {
				TreeListViewColumn tempItem = this[i];
				if (tempItem != null)
					tempItem.Index = i;
			}
		}

		/// <summary>
		/// Called when a item in the collection has a property value changed.
		/// </summary>
		[SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
		protected virtual void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			InvalidateLastMeasuredWidth();
			PropertyChangedEventHandler handler = ItemPropertyChanged;
			if (handler != null) handler(sender, e);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		/// <remarks>The default implementation of this method fires a <see cref="DeferrableObservableCollection{T}.CollectionChanged"/> event.  If this method is overridden, <see cref="ObservableCollection{T}.OnCollectionChanged"/> should also be called by the overridden implementation.</remarks>
		protected override void RemoveItem(int index) {
			const string errorResources = "";

			int lastIndex = this.Count;
			if ((index < 0) || (index > lastIndex))
				throw new ArgumentOutOfRangeException(LocalizedStrings.GetString(errorResources, 1));

			TreeListViewColumn item;

			// Remove monitor for changes
			item = this[index];
			if (item != null) {
				item.Reset();
				item.PropertyChanged -= OnItemPropertyChanged;
			}

			InvalidateLastMeasuredWidth();
			base.RemoveItem(index);

			// Update indexes
			for (int i = index; i < this.Count; i++) {
				item = this[i];
				if (item != null)
					item.Index = i;
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="item">The new value for the element at the specified index.</param>
		/// <remarks>The default implementation of this method fires a <see cref="DeferrableObservableCollection{T}.CollectionChanged"/> event.  If this method is overridden, <see cref="ObservableCollection{T}.OnCollectionChanged"/> should also be called by the overridden implementation.</remarks>
		protected override void SetItem(int index, TreeListViewColumn item) {
			const string errorResources = "";

			int lastIndex = this.Count;
			if ((index < 0) || (index > lastIndex))
				throw new ArgumentOutOfRangeException(LocalizedStrings.GetString(errorResources, 1));
			if (item == null)
				throw new ArgumentNullException(LocalizedStrings.GetString(errorResources, 2));

			TreeListViewColumn existingItem = this[index];
			if (existingItem != null) {
				existingItem.Reset();
				existingItem.PropertyChanged -= OnItemPropertyChanged;
			}

			if (item.Index != -1)
				throw new InvalidOperationException(LocalizedStrings.GetString(errorResources, 3));

			InvalidateLastMeasuredWidth();
			base.SetItem(index, item);

			// Monitor for changes
			item.Index = index;
			item.PropertyChanged += OnItemPropertyChanged;
		}

		private double m_lastMeasuredWidth = Double.NaN;
		private double m_lastArrangedWidth = Double.NaN;

		/// <summary>
		/// Invalidates the last-measured width of the columns.
		/// </summary>
		internal void InvalidateLastMeasuredWidth() {
			m_lastMeasuredWidth = Double.NaN;
			m_lastArrangedWidth = Double.NaN;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal void ArrangeColumns(double specifiedWidth) {
			int count = this.Count;

			// Quit if nothing changed since the last arrange
			if ((specifiedWidth == m_lastArrangedWidth) && (!Double.IsInfinity(m_lastMeasuredWidth)))
				return;

			// When measured with an infinite width, the last star column fills any extra space
			bool fillLastColumn = false;
			if (Double.IsInfinity(m_lastMeasuredWidth)) {
				double totalWidth = 0.0;
				foreach (var item in this) {
					if (item.IsArrangeWidthSet)
						totalWidth += item.ArrangeWidth;
					else
						totalWidth += item.ArrangeMinWidth;
				}

				if (totalWidth < specifiedWidth)
					fillLastColumn = true;
			}

			m_lastArrangedWidth = specifiedWidth;

			// Determine the star total
			double starTotalLength = specifiedWidth;
			double totalStarValue = 0.0;
			for (int i = 0; i < count; i++) {
				TreeListViewColumn item = this[i];
				item.IsArrangeWidthSet = false;
				if ((item.Width.IsStar) && ((fillLastColumn && (i == count - 1)) || (!Double.IsInfinity(item.MeasureAvailableWidth))))
					totalStarValue += item.Width.Value;
				else
					starTotalLength -= item.ArrangeMinWidth;
			}

			if (!Double.IsInfinity(m_lastMeasuredWidth)) {
				// Apply the star column constraints
				foreach (var item in this) {
					if (item.Width.IsStar) {
						double starValue = item.Width.Value * (totalStarValue != 0 ? Math.Max(0, starTotalLength) / totalStarValue : 0);
						if (starValue < item.MinWidth) {
							totalStarValue -= item.Width.Value;
							starTotalLength -= item.MinWidth;
							item.IsArrangeWidthSet = true;
							item.ArrangeWidth = item.MinWidth;
						}
						else if (starValue > item.MaxWidth) {
							totalStarValue -= item.Width.Value;
							starTotalLength -= item.MaxWidth;
							item.IsArrangeWidthSet = true;
							item.ArrangeWidth = item.MaxWidth;
						}
					}
				}
			}

			double starUnitWidth = (totalStarValue != 0 ? Math.Max(0, starTotalLength) / totalStarValue : 0);

			// Set the arrange offsets and widths
			double linearOffset = 0.0;
			for (int i = 0; i < count; i++) {
				TreeListViewColumn item = this[i];
				double len = 0.0;
				if (item.IsArrangeWidthSet)
					len = item.ArrangeWidth;
				else if ((item.Width.IsStar) && ((fillLastColumn && (i == count - 1)) || (!Double.IsInfinity(item.MeasureAvailableWidth))))
					len = item.Width.Value * starUnitWidth;
				else
					len = item.ArrangeMinWidth;

				item.ArrangeOffset = linearOffset;
				item.ArrangeWidth = len;

				linearOffset += len;
			}
		}

		internal void MeasureColumns(double specifiedWidth) {
			// Quit if nothing changed since the last measure
			if ((specifiedWidth == m_lastMeasuredWidth) && (!Double.IsInfinity(specifiedWidth)))
				return;

			m_lastMeasuredWidth = specifiedWidth;

			if (Double.IsPositiveInfinity(specifiedWidth)) {
				// Set fixed columns to their width and all others to infinity width
				foreach (var item in this) {
					item.IsMeasureAvailableWidthSet = true;
					if (item.Width.IsAbsolute)
						item.MeasureAvailableWidth = item.Width.Value;
					else
						item.MeasureAvailableWidth = Double.PositiveInfinity;
				}
				return;
			}

			// Determine the star total
			double starTotalLength = specifiedWidth;
			double totalStarValue = 0.0;
			foreach (var item in this) {
				item.ArrangeMinWidth = 0.0;
				item.IsMeasureAvailableWidthSet = false;
				if (item.Width.IsStar)
					totalStarValue += item.Width.Value;
				else if (item.Width.IsAbsolute)
					starTotalLength -= item.Width.Value;
				else
					starTotalLength -= item.ArrangeMinWidth;
			}

			// Apply the star column constraints
			foreach (var item in this) {
				if (item.Width.IsStar) {
					double starValue = item.Width.Value * (totalStarValue != 0 ? Math.Max(0, starTotalLength) / totalStarValue : 0);
					if (starValue < item.MinWidth) {
						totalStarValue -= item.Width.Value;
						starTotalLength -= item.MinWidth;
						item.IsMeasureAvailableWidthSet = true;
						item.MeasureAvailableWidth = item.MinWidth;
					}
					else if (starValue > item.MaxWidth) {
						totalStarValue -= item.Width.Value;
						starTotalLength -= item.MaxWidth;
						item.IsMeasureAvailableWidthSet = true;
						item.MeasureAvailableWidth = item.MaxWidth;
					}
				}
			}

			double starUnitWidth = (totalStarValue != 0 ? Math.Max(0, starTotalLength) / totalStarValue : 0);

			// Set the available widths of the remaining columns
			foreach (var item in this) {
				if (!item.IsMeasureAvailableWidthSet) {
					item.IsMeasureAvailableWidthSet = true;
					if (item.Width.IsAbsolute)
						item.MeasureAvailableWidth = item.Width.Value;
					else if (item.Width.IsStar)
						item.MeasureAvailableWidth = item.Width.Value * starUnitWidth;
					else
						item.MeasureAvailableWidth = Double.PositiveInfinity;
				}
			}
		}

	}
}
