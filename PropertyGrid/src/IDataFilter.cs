using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a filter for data accessors.
	/// </summary>
	public interface IDataFilter {

		/// <summary>
		/// Applies the filter to the specified data accessor.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> to filter.</param>
		/// <returns><c>true</c> if the data accessor is filtered out (hidden); otherwise, <c>false</c>.</returns>
		bool Filter(IDataAccessor dataAccessor);

		/// <summary>
		/// Gets a value indicating whether the filter is enabled.
		/// </summary>
		/// <value><c>true</c> if the filter is enabled; otherwise, <c>false</c>.</value>
		bool IsEnabled { get; }

		/// <summary>
		/// Occurs when the filter has changed and it should be reapplied.
		/// </summary>
		event EventHandler<RoutedEventArgs> FilterChanged;

	}

}
