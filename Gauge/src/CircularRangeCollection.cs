namespace QuaneniaSoftware.Windows.Controls.Gauge {
    /// <summary>
    /// Represents a collection of circular gauge range.
    /// </summary>
    public class CircularRangeCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<CircularRange> {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.Gauge.CircularRangeCollection"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="T:QuaneniaSoftware.Windows.ILogicalParent"/> for the collection.</param>
        public CircularRangeCollection(QuaneniaSoftware.Windows.ILogicalParent parent) : 
                base(parent, true) {
        }
    }
}
