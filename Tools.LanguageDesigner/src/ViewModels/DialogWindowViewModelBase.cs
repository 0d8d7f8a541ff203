namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using System.ComponentModel;
	using System.Windows;
	using Unity;

	/// <summary>
	/// The base of the view models of dialog windows: the view shows the view model and is owned by the shell.
	/// </summary>
	/// <typeparam name="TView">The type of the dialog window.</typeparam>
	public abstract class DialogWindowViewModelBase<TView> : INotifyPropertyChanged where TView : Window {

		private readonly IUnityContainer container;
		private readonly TView view;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="DialogWindowViewModelBase{TView}"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="view">The dialog window.</param>
		protected DialogWindowViewModelBase(IUnityContainer container, TView view) {
			if (container == null) throw new ArgumentNullException("container");
			if (view == null) throw new ArgumentNullException("view");

			this.container = container;
			this.view = view;
			this.view.DataContext = this;
		}

		/// <summary>
		/// Shows the dialog window over the shell and waits until it closes.
		/// </summary>
		/// <returns><c>true</c> if the dialog was accepted; otherwise, <c>false</c> or <c>null</c>.</returns>
		public bool? ShowDialog() {
			this.view.Owner = this.container.Resolve<Shell>();
			return this.view.ShowDialog();
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
