using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using System.Collections.Specialized;
using QuaneniaSoftware.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a <see cref="DataFilter"/> that contains multiple children.
	/// </summary>
	[ContentProperty("DataFilters")]
	public abstract class DataFilterMultipleChildBase : DataFilter {

		private DataFilterCollection dataFilters;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataFilterMultipleChildBase"/> class.
		/// </summary>
		protected DataFilterMultipleChildBase() {
			this.dataFilters = new DataFilterCollection(this);
			this.dataFilters.CollectionChanged += OnDataFiltersCollectionChanged;
		}

		/// <summary>
		/// Occurs when the <see cref="DataFilters"/> collection changes.
		/// </summary>
		private void OnDataFiltersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.OnFilterChanged();
		}

		/// <summary>
		/// Gets a <see cref="DataFilterCollection"/> of <see cref="IDataFilter"/> objects.
		/// </summary>
		/// <value>A <see cref="DataFilterCollection"/> of <see cref="IDataFilter"/> objects.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataFilterCollection DataFilters {
			get {
				return this.dataFilters;
			}
		}

		/// <summary>
		/// Gets an enumerator to the logical children.
		/// </summary>
		/// <value>An <see cref="IEnumerator"/> that enumerates the logical child elements of this element.</value>
		protected override IEnumerator LogicalChildren {
			get {
				return LogicalTreeHelperExtended.Merge(
					base.LogicalChildren,
					this.DataFilters
				);
			}
		}

	}

}
