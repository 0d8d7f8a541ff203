using System.ComponentModel;

namespace QuaneniaSoftware.Shared {

	/// <summary>
	/// Provides the base of an observable object, which announces the changes of its properties.
	/// </summary>
	public abstract class ObservableObjectBase : INotifyPropertyChanged {

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="ObservableObjectBase"/> class.
		/// </summary>
		protected ObservableObjectBase() {}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event for the specified property.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void NotifyPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

	}

}
