using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using System.Diagnostics.Contracts;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Registers weak event listeners that pertain to the <see cref="IDataAccessorNotifier"/> interface.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Notifier")]
	public class DataAccessorNotifierEventManager : WeakEventManager {
		private DataAccessorNotifierEventManager() {
		}

		private static DataAccessorNotifierEventManager CurrentManager {
			get {
				Type managerType = typeof(DataAccessorNotifierEventManager);
				DataAccessorNotifierEventManager manager = WeakEventManager.GetCurrentManager(managerType) as DataAccessorNotifierEventManager;
				if (manager == null) {
					manager = new DataAccessorNotifierEventManager();
					WeakEventManager.SetCurrentManager(managerType, manager);
				}
				return manager;
			}
		}

		private void OnNotify(object sender, RoutedEventArgs e) {
			DeliverEvent(sender, e);
		}

		/// <summary>
		/// Adds the specified listener using the <see cref="DataAccessorNotifierEventManager"/>.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="listener">The listener.</param>
		public static void AddListener(IDataAccessorNotifier source, IWeakEventListener listener) {
			CurrentManager.ProtectedAddListener(source, listener);
		}

		/// <summary>
		/// Removes the specified listener using the <see cref="DataAccessorNotifierEventManager"/>.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="listener">The listener.</param>
		public static void RemoveListener(IDataAccessorNotifier source, IWeakEventListener listener) {
			CurrentManager.ProtectedRemoveListener(source, listener);
		}

		/// <summary>
		/// Starts listening for the specified event reference.
		/// </summary>
		/// <param name="source">The source.</param>
		protected override void StartListening(object source) {
			IDataAccessorNotifier notifier = (IDataAccessorNotifier)source;
			notifier.Notify += new RoutedEventHandler(this.OnNotify);
		}

		/// <summary>
		/// Stops listening for the specified event reference.
		/// </summary>
		/// <param name="source">The source.</param>
		protected override void StopListening(object source) {
			IDataAccessorNotifier notifier = (IDataAccessorNotifier)source;
			notifier.Notify -= new RoutedEventHandler(this.OnNotify);
		}
	}
}
