using System.Windows;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Routed event data for the change of a property, with its old and new values.
	/// </summary>
	public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs {

		private T oldValue;
		private T newValue;

		/// <summary>Initializes the data of a routed event.</summary>
		public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>Gets the value after the change.</summary>
		public T NewValue {
			get { return newValue; }
		}

		/// <summary>Gets the value before the change.</summary>
		public T OldValue {
			get { return oldValue; }
		}
	}
}
