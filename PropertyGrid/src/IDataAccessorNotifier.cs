using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a notification that a data accessor raises when it changes, so it can be re-raised as a routed event.
	/// </summary>
	public interface IDataAccessorNotifier {

		/// <summary>
		/// Occurs when the data accessor has a routed event to raise.
		/// </summary>
		event RoutedEventHandler Notify;

	}

}
