using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides the data of a routed event about the context menu of an item; a handler may replace the menu.
	/// </summary>
	public class ContextMenuItemRoutedEventArgs : RoutedEventArgs {

		private ContextMenu item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The context menu.</param>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="source">The source of the event.</param>
		public ContextMenuItemRoutedEventArgs(ContextMenu item, RoutedEvent routedEvent, object source) : base(routedEvent, source) {
			this.item = item;
		}

		/// <summary>
		/// Gets or sets the context menu.
		/// </summary>
		/// <value>The context menu, or <c>null</c> for none.</value>
		public ContextMenu Item {
			get { return item; }
			set { item = value; }
		}

	}

}
