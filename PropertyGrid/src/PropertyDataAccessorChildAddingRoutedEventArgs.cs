using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Contains additional information pertaining to a child property being added to a property data accessor.
	/// </summary>
	public class PropertyDataAccessorChildAddingRoutedEventArgs : CancelPropertyDataAccessorRoutedEventArgs {

		private Object item;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="item">The add child item.</param>
		public PropertyDataAccessorChildAddingRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, Object item) : this(default(RoutedEvent), propertyDataAccessor, item) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="item">The add child item.</param>
		public PropertyDataAccessorChildAddingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, Object item) : this(routedEvent, propertyDataAccessor, item, default(object)) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="item">The add child item.</param>
		/// <param name="source">The new source of the event.</param>
		public PropertyDataAccessorChildAddingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, Object item, Object source) : base(routedEvent, propertyDataAccessor, source) {
			this.Item = item;
		}

		/// <summary>
		/// Gets or sets the add child item.
		/// </summary>
		/// <value>An <see cref="Object"/> instance.</value>
		public Object Item {
			get { return this.item; }
			set { this.item = value; }
		}
	}
}
