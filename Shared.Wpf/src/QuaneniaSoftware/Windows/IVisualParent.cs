using System.Windows.Media;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Provides the members of an element that can take visual children.
	/// </summary>
	public interface IVisualParent {

		/// <summary>
		/// Adds the specified visual as a visual child of this element.
		/// </summary>
		/// <param name="child">The child to add.</param>
		void AddVisualChild(Visual child);

		/// <summary>
		/// Removes the specified visual from the visual children of this element.
		/// </summary>
		/// <param name="child">The child to remove.</param>
		void RemoveVisualChild(Visual child);

	}

}
