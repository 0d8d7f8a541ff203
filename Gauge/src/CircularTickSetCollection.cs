namespace QuaneniaSoftware.Windows.Controls.Gauge {
	#region Imports

	using QuaneniaSoftware.Windows;
	using System.Diagnostics.CodeAnalysis;

	#endregion

	/// <summary>
	/// Represents a collection child objects that must be logically parented.
	/// Children added to this collection will have their logical parent property set to the collection's parent.
	/// </summary>
	public class CircularTickSetCollection : LogicalChildrenCollection<CircularTickSet> {

		/// <summary>
		/// Initializes a new instance of the <see cref="CircularTickSetCollection" /> class.
		/// </summary>
		/// <param name="parent">The parent object.</param>
		public CircularTickSetCollection(ILogicalParent parent) : base(parent, true) { }
	}
}
