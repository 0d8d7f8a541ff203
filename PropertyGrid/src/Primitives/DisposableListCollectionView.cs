using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Collections.Specialized;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a <see cref="ListCollectionView"/> that implements the <see cref="IDisposable"/> interface.
	/// </summary>
	internal class DisposableListCollectionView : ListCollectionView, IDisposable {
		/// <summary>
		/// Initializes a new instance of the DisposableListCollectionView class.
		/// </summary>
		/// <param name="list">The underlying collection source.</param>
		public DisposableListCollectionView(IList list) : base(list) {
		}

		/// <summary>
		/// Releases resources held by the view.
		/// </summary>
		~DisposableListCollectionView() {
			Dispose(false);
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting resources.
		/// </summary>
		public void Dispose() {
			// Put cleanup code in Dispose(bool disposing) below.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting resources.
		/// </summary>
		/// <param name="disposing">Whether the call comes from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing) {
			var notifyCollectionChanged = this.SourceCollection as INotifyCollectionChanged;
			if (notifyCollectionChanged != null) {
				// Unregister from the NotifyCollectionChanged event
				notifyCollectionChanged.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnCollectionChanged);
			}
		}
	}
}
