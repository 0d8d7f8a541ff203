// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Commands {
	using System;
	using System.Windows.Input;

	/// <summary>
	/// A command whose execution and availability are given as delegates taking the command parameter.
	/// </summary>
	/// <typeparam name="T">The type of the command parameter.</typeparam>
	public class DelegateCommand<T> : ICommand {

		private readonly Action<T> executeMethod;
		private readonly Func<T, bool> canExecuteMethod;

		/// <summary>Occurs when the command may have become available or unavailable.</summary>
		public event EventHandler CanExecuteChanged;

		/// <summary>Initializes a command that is always available.</summary>
		public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null) {}

		/// <summary>Initializes a command that is available when <paramref name="canExecuteMethod"/> says so.</summary>
		public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod) {
			if (executeMethod == null) throw new ArgumentNullException("executeMethod");
			this.executeMethod = executeMethod;
			this.canExecuteMethod = canExecuteMethod;
		}

		/// <summary>Returns whether the command is available for the parameter.</summary>
		public bool CanExecute(T parameter) {
			return (this.canExecuteMethod == null) || this.canExecuteMethod(parameter);
		}

		/// <summary>Runs the command with the parameter.</summary>
		public void Execute(T parameter) {
			this.executeMethod(parameter);
		}

		/// <summary>Raises <see cref="CanExecuteChanged"/>.</summary>
		public void RaiseCanExecuteChanged() {
			EventHandler handler = this.CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		bool ICommand.CanExecute(object parameter) {
			return this.CanExecute((parameter == null) ? default(T) : (T)parameter);
		}

		void ICommand.Execute(object parameter) {
			this.Execute((parameter == null) ? default(T) : (T)parameter);
		}
	}
}
