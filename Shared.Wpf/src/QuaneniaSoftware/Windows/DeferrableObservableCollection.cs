using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Represents an observable collection whose change notifications can be deferred while it is updated in a batch.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	/// <remarks>
	/// Between <see cref="BeginUpdate"/> and the matching <see cref="EndUpdate"/>, no change is announced;
	/// if the collection changed, <see cref="EndUpdate"/> announces one <see cref="NotifyCollectionChangedAction.Reset"/>.
	/// </remarks>
	public class DeferrableObservableCollection<T> : ObservableCollection<T> {

		private bool	isChangedWhileDeferred;
		private int		updateCount;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeferrableObservableCollection{T}"/> class.
		/// </summary>
		public DeferrableObservableCollection() {}

		/// <summary>
		/// Defers change notifications until the matching <see cref="EndUpdate"/> call.
		/// </summary>
		public void BeginUpdate() {
			updateCount++;
		}

		/// <summary>
		/// Ends a batch update that <see cref="BeginUpdate"/> started, and announces the changes made during it once the last batch ends.
		/// </summary>
		public void EndUpdate() {
			if (updateCount == 0)
				throw new InvalidOperationException("EndUpdate was called without a matching BeginUpdate.");

			updateCount--;
			if ((updateCount == 0) && isChangedWhileDeferred) {
				isChangedWhileDeferred = false;
				base.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
				base.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
				base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		/// <summary>
		/// Gets whether change notifications are currently deferred.
		/// </summary>
		/// <value><c>true</c> if a batch update is in progress; otherwise, <c>false</c>.</value>
		public bool IsUpdating {
			get { return (updateCount > 0); }
		}

		/// <summary>
		/// Raises the <see cref="ObservableCollection{T}.CollectionChanged"/> event, unless notifications are deferred.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			if (updateCount > 0)
				isChangedWhileDeferred = true;
			else
				base.OnCollectionChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="ObservableCollection{T}.PropertyChanged"/> event, unless notifications are deferred.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e) {
			if (updateCount > 0)
				isChangedWhileDeferred = true;
			else
				base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Copies the items to a new array.
		/// </summary>
		/// <returns>An array that holds the items in order.</returns>
		public T[] ToArray() {
			T[] array = new T[this.Count];
			this.CopyTo(array, 0);
			return array;
		}

	}

}
