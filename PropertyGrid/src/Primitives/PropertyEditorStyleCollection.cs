using QuaneniaSoftware.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a collection of <see cref="PropertyEditorStyle"/> items.
	/// </summary>
	public class PropertyEditorStyleCollection : DeferrableObservableCollection<PropertyEditorStyle> {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorStyleCollection"/> class.
		/// </summary>
		public PropertyEditorStyleCollection() {}

	}

}
