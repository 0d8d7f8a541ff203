using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Contains additional information pertaining to a property value about to change in a property data accessor.
	/// </summary>
	public class PropertyDataAccessorChangingRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {

		private Boolean isRawValueString;
		private Object rawValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="rawValue">The raw value.</param>
		/// <param name="isRawValueString">A value indicating whether the raw value is string type.</param>
		public PropertyDataAccessorChangingRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, Object rawValue, Boolean isRawValueString) : this(default(RoutedEvent), propertyDataAccessor, rawValue, isRawValueString) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="rawValue">The raw value.</param>
		/// <param name="isRawValueString">A value indicating whether the raw value is string type.</param>
		public PropertyDataAccessorChangingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, Object rawValue, Boolean isRawValueString) : this(routedEvent, propertyDataAccessor, rawValue, isRawValueString, default(object)) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent" /> that identifies this routed event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> interface.</param>
		/// <param name="rawValue">The raw value.</param>
		/// <param name="isRawValueString">A value indicating whether the raw value is string type.</param>
		/// <param name="source">The new source of the event.</param>
		public PropertyDataAccessorChangingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, Object rawValue, Boolean isRawValueString, Object source) : base(routedEvent, propertyDataAccessor, source) {
			this.RawValue = rawValue;
			this.IsRawValueString = isRawValueString;
		}

		/// <summary>
		/// Gets a value indicating whether the raw value is string type.
		/// </summary>
		/// <value><see langword="true"/> if the raw value is of string type; otherwise, <see langword="false"/>.</value>
		public Boolean IsRawValueString {
			get { return this.isRawValueString; }
			private set { this.isRawValueString = value; }
		}

		/// <summary>
		/// Gets the raw value.
		/// </summary>
		/// <value>An <see cref="Object"/> instance representing the raw value.</value>
		public Object RawValue {
			get { return this.rawValue; }
			private set { this.rawValue = value; }
		}
	}
}
