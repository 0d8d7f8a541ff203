/*
 * Holds property data accessors as logical children of an optional parent and adds lookup by value
 * name.
 */
namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	public class PropertyDataAccessorCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<IPropertyDataAccessor> {
		
		public PropertyDataAccessorCollection() : base((QuaneniaSoftware.Windows.ILogicalParent)null) {
		}
		
		public PropertyDataAccessorCollection(QuaneniaSoftware.Windows.ILogicalParent parent) : base(parent) {
		}
		
		public IPropertyDataAccessor this[string name] {
			get {
				// Linear scan that returns the first accessor whose ValueName equals name
				// ordinally, skipping null entries; it returns null when nothing matches.
				foreach (IPropertyDataAccessor accessor in this) {
					if (accessor != null && accessor.ValueName == name)
						return accessor;
				}
				return null;
			}
		}
	}
}
