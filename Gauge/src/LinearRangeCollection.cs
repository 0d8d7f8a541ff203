namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>Represents a collection of <see cref="LinearRange"/> objects.</summary>
	public class LinearRangeCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<LinearRange> {
		/// <summary>Initializes a new instance of the <see cref="LinearRangeCollection" /> class.</summary>
		/// <param name="parent">The parent.</param>
		public LinearRangeCollection(ILogicalParent parent)
		: base(parent, true) {}
	}
}
