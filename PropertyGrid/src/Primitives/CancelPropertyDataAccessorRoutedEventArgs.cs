using System.Windows;
using System.Diagnostics.CodeAnalysis;


namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides cancelable event data relating to an <see cref="IPropertyDataAccessor"/>.
	/// </summary>
	public class CancelPropertyDataAccessorRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {

		private bool cancel;

		/// <summary>
		/// Initializes a new instance of the <b>CancelPropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor)
			: base(propertyDataAccessor) {
		}

		/// <summary>
		/// Initializes a new instance of the <b>CancelPropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance of the <see cref="RoutedEventArgs"/> class.</param>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor)
			: base(routedEvent, propertyDataAccessor) {
		}

		/// <summary>
		/// Initializes a new instance of the <b>CancelPropertyDataAccessorRoutedEventArgs</b> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance of the <see cref="RoutedEventArgs"/> class.</param>
		/// <param name="propertyDataAccessor">A reference to the associated <see cref="IPropertyDataAccessor"/>.</param>
		/// <param name="source">An alternate source that will be reported when the event is handled. This pre-populates the <see cref="RoutedEventArgs.Source"/> property.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object source)
			: base(routedEvent, propertyDataAccessor, source) {
		}

		/// <summary>
		/// Gets or sets whether to cancel the event.
		/// </summary>
		/// <value><b>true</b> to cancel the event; otherwise, <b>false</b>.</value>
		public bool Cancel {
			get { return this.cancel; }
			set { this.cancel = value; }
		}
	}
}
