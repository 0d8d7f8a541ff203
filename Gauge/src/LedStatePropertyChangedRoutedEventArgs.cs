using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Provides the old and new <see cref="LedState"/> of a <see cref="Led"/> whose state changed.
	/// </summary>
	public class LedStatePropertyChangedRoutedEventArgs : RoutedEventArgs {
		/// <summary>
		/// Initializes a new instance of the <see cref="LedStatePropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="oldValue">The previous state.</param>
		/// <param name="newValue">The new state.</param>
		public LedStatePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, LedState oldValue, LedState newValue) : base(routedEvent) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		/// <summary>Gets the new state.</summary>
		public LedState NewValue { get; }

		/// <summary>Gets the previous state.</summary>
		public LedState OldValue { get; }
	}
}
