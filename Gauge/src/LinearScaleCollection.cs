namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>Represents a collection of <see cref="LinearScale"/> objects.</summary>
	public class LinearScaleCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<LinearScale> {
		/// <summary>Initializes a new instance of the <see cref="LinearScaleCollection" /> class.</summary>
		/// <param name="parent">The parent.</param>
		public LinearScaleCollection(ILogicalParent parent)
		: base(parent, true) {}
	}
}
