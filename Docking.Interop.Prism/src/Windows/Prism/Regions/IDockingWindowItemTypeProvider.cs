using QuaneniaSoftware.Windows.Controls.Docking;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	/// <summary>
	/// Provides the ability determine if an item is a document or tool item.
	/// </summary>
	public interface IDockingWindowItemTypeProvider
	{
		// Methods
		/// <summary>
		/// Returns the type of item some object is.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The type of item.</returns>
		DockingWindowItemType GetDockingWindowItemType(object item);
	}
}
