using System.Collections;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides the data of a routed event raised when a property of type <see cref="IEnumerable"/> changes.
	/// </summary>
	public class IEnumerablePropertyChangedRoutedEventArgs : RoutedEventArgs {

		private IEnumerable newValue;
		private IEnumerable oldValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="IEnumerablePropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public IEnumerablePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, IEnumerable oldValue, IEnumerable newValue) : base(routedEvent) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// Gets the new value.
		/// </summary>
		/// <value>The new value.</value>
		public IEnumerable NewValue {
			get { return newValue; }
		}

		/// <summary>
		/// Gets the old value.
		/// </summary>
		/// <value>The old value.</value>
		public IEnumerable OldValue {
			get { return oldValue; }
		}

	}

}
