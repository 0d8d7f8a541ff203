using QuaneniaSoftware.Windows.Controls.Docking;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	/// <summary>
	/// Provides the ability to initialize and open <see cref="QuaneniaSoftware.Windows.Controls.Docking.DockingWindow"/> objects.
	/// </summary>
	public interface IDockingWindowInitializer
	{
		// Methods
		/// <summary>
		/// Initializes the <paramref name="dockingWindow"/> using the content items <paramref name="item"/>.
		/// </summary>
		/// <param name="dockingWindow">The docking window to initialize.</param>
		/// <param name="item">The associated item.</param>
		void Initialize(DockingWindow dockingWindow, object item);
		/// <summary>
		/// Opens a docking window to host the <paramref name="item"/>, using the initializer to setup the docking window itself, and uses a <see cref="IDockingWindowItemTypeProvider"/> to determine if the docking window should be a tool or document window.
		/// </summary>
		/// <param name="dockingWindow">The docking window to open.</param>
		/// <param name="item">The associated item.</param>
		/// <remarks>A provider will be located by starting with the <paramref name="item"/> and then using the <see cref="DockingWindowInitializer"/> or the item itself.</remarks>
		void Open(DockingWindow dockingWindow, object item);
	}
}
