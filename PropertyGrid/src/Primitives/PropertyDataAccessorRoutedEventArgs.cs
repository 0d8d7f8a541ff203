using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides event data relating to an <see cref="IPropertyDataAccessor"/>.
	/// </summary>
	public class PropertyDataAccessorRoutedEventArgs : RoutedEventArgs {

		private IPropertyDataAccessor propertyDataAccessor;

		/// <overloads>
		/// Initializes a new instance of the <b>PropertyDataAccessorRoutedEventArgs</b> class.
		/// </overloads>
		/// 
		/// <summary>
		/// Initializes a new instance of the <b>PropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		public PropertyDataAccessorRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor)
			: this(null, propertyDataAccessor) {
		}

		/// <summary>
		/// Initializes a new instance of the <b>PropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance of the <see cref="RoutedEventArgs"/> class.</param>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		public PropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor)
			: this(routedEvent, propertyDataAccessor, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <b>PropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance of the <see cref="RoutedEventArgs"/> class.</param>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		/// <param name="source">An alternate source that will be reported when the event is handled. This pre-populates the <see cref="RoutedEventArgs.Source"/> property.</param>
		public PropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object source)
			: base(routedEvent, source) {
			this.PropertyDataAccessor = propertyDataAccessor;
		}

		/// <summary>
		/// Gets the associated <see cref="IPropertyDataAccessor"/>.
		/// </summary>
		/// <value>A reference to the associated <see cref="IPropertyDataAccessor"/>.</value>
		public IPropertyDataAccessor PropertyDataAccessor {
			get { return this.propertyDataAccessor; }
			private set { this.propertyDataAccessor = value; }
		}
	}
}
