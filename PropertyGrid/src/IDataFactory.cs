using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides the data accessors shown for one or more objects.
	/// </summary>
	public interface IDataFactory {

		/// <summary>
		/// Returns the data accessors of the specified objects.
		/// </summary>
		/// <param name="values">The objects.</param>
		/// <param name="options">The <see cref="DataFactoryOptions"/> to use.</param>
		/// <returns>The list of data accessors, or <c>null</c> if there are none.</returns>
		IList<IDataAccessor> GetDataAccessors(object[] values, DataFactoryOptions options);

	}

}
