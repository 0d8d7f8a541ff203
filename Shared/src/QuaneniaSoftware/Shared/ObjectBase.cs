using System.ComponentModel;

namespace QuaneniaSoftware.Shared {

	/// <summary>
	/// Provides the base of an object that announces the changes of its properties.
	/// </summary>
	public abstract class ObjectBase : INotifyPropertyChanged {

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectBase"/> class.
		/// </summary>
		protected ObjectBase() {}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName) {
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
