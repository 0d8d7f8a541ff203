using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Represents a cohesive <see cref="IDataFilter"/> of <see cref="IDataFilter"/> items where the bitwise operation of the individual results determines the final result.
	/// <para>Inherited from <see cref="DataFilterMultipleChildBase"/>.</para>
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class DataFilterGroup : DataFilterMultipleChildBase {

		/// <summary>
		/// Identifies the <see cref="Operation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OperationProperty = DependencyProperty.Register("Operation", typeof(DataFilterGroupOperation), typeof(DataFilterGroup), new FrameworkPropertyMetadata(DataFilterGroupOperation.And, OperationProperty_Changed));

		private static void OperationProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DataFilterGroup dataFilterGroup = (DataFilterGroup)d;
			dataFilterGroup.OnFilterChanged();
		}

		/// <summary>
		/// Determines whether a data accessor value passes through the filter.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> for which to filter.</param>
		/// <returns><see langword="true"/> if the accessor value is filtered out (not shown); otherwise, <see langword="false"/>.</returns>
		///	<overloads>
		/// This method filters that accessor value associated with the specified <see cref="IDataAccessor"/>.<br/>
		/// Pass an <see cref="Object"/> into the <paramref name="value"/> parameter to filter an arbitrary object.
		/// </overloads>
		public override Boolean Filter(IDataAccessor dataAccessor) {
			if (!this.IsEnabled) return false;

			switch (this.Operation) {
				case DataFilterGroupOperation.And: {
					Boolean result = false;
					foreach (IDataFilter dataFilter in this.DataFilters) {
						if ((dataFilter == null) || (!dataFilter.IsEnabled)) continue;
						if (!dataFilter.Filter(dataAccessor)) return false;
						result = true;
					}
					return result;
				}
				case DataFilterGroupOperation.Or: {
					Boolean result = false;
					foreach (IDataFilter dataFilter in this.DataFilters) {
						if ((dataFilter == null) || (!dataFilter.IsEnabled)) continue;
						if (dataFilter.Filter(dataAccessor)) return true;
						result = false;
					}
					return result;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the bitwise operation to use when filtering.
		/// </summary>
		/// <value>One of the <see cref="DataFilterGroupOperation"/> values.</value>
		public DataFilterGroupOperation Operation {
			get { return (DataFilterGroupOperation)this.GetValue(OperationProperty); }
			set { this.SetValue(OperationProperty, value); }
		}
	}
}
