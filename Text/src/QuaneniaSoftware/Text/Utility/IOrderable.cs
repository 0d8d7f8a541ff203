using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// A keyed object that says where it goes relative to other keyed objects.
	/// </summary>
	public interface IOrderable : IKeyedObject {

		/// <summary>Gets the orderings, or <see langword="null"/> if there are none.</summary>
		IEnumerable<Ordering> Orderings { get; }
	}
}
