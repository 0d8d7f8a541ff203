namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.ComponentModel;
	using System.Windows;

	/// <summary>
	/// Represents the base class for a data accessor.
	/// </summary>
	public abstract class DataAccessorBase : IDataAccessor, IDataAccessorNotifier, IDisposable, INotifyPropertyChanged {

		private bool isDisposed;

		/// <summary>
		/// Finalizes an instance of the <see cref="DataAccessorBase"/> class.
		/// </summary>
		~DataAccessorBase() {
			this.Dispose(false);
		}
		
		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Returns the description of the accessor.
		/// </summary>
		public abstract string Description { get; }

		/// <summary>
		/// Returns the name to display in a rendered accessor.
		/// </summary>
		public abstract string DisplayName { get; }
		
		/// <summary>
		/// Gets a value indicating if the class has been disposed.
		/// </summary>
		protected bool IsDisposed {
			get { return this.isDisposed; }
			private set { this.isDisposed = value; }
		}
		
		/// <summary>
		/// Returns the sort importance.
		/// </summary>
		public abstract PropertyGridSortImportance SortImportance { get; }

		/// <summary>
		/// Raised after the class receives notification of a child.
		/// </summary>
		public event RoutedEventHandler Notify;
		
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Releases the unmanaged resources used by the object and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing) {
			this.IsDisposed = true;
		}

		/// <summary>
		/// Raises the <see cref="DataAccessorBase.Notify"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnNotify(RoutedEventArgs e) {
			var handler = this.Notify;
			if (handler != null)
				handler(this, e);
		}
		
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the property that caused the event.</param>
		protected void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}
		
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
