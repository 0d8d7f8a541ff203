using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Contains additional information pertaining to a child property being removed from a property data accessor.
	/// </summary>
	public class PropertyDataAccessorChildRemovedRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {

		private IPropertyDataAccessor childPropertyDataAccessor;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> interface.</param>
		public PropertyDataAccessorChildRemovedRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor) : this(default(RoutedEvent), propertyDataAccessor, childPropertyDataAccessor) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> interface.</param>
		public PropertyDataAccessorChildRemovedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor) : this(routedEvent, propertyDataAccessor, childPropertyDataAccessor, default(object)) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="source">The new source of the event.</param>
		public PropertyDataAccessorChildRemovedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor, Object source) : base(routedEvent, propertyDataAccessor, source) {
			this.ChildPropertyDataAccessor = childPropertyDataAccessor;
		}

		/// <summary>
		/// Gets the <see cref="IPropertyDataAccessor"/> interface.
		/// </summary>
		/// <value>An <see cref="IPropertyDataAccessor"/> interface.</value>
		public IPropertyDataAccessor ChildPropertyDataAccessor {
			get { return this.childPropertyDataAccessor; }
			private set { this.childPropertyDataAccessor = value; }
		}
	}
}
