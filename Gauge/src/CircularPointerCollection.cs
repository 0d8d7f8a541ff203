#region Imports

using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

#endregion

namespace QuaneniaSoftware.Windows.Controls.Gauge;

/// <summary>
/// Represents a collection of <see cref="CircularPointerBase"/> objects.
/// </summary>
public class CircularPointerCollection : LogicalChildrenCollection<CircularPointerBase> {
	/// <summary>
	/// Initializes a new instance of the <see cref="CircularPointerCollection"/> class.
	/// </summary>
	/// <param name="parent">The parent view object.</param>
	public CircularPointerCollection(ILogicalParent parent)
		: base(parent, true) {
	}
}
