// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Regions {
	using System.Collections.Generic;
	using System.Collections.Specialized;

	/// <summary>
	/// A read-only, observable list of views.
	/// </summary>
	public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged {

		/// <summary>Returns whether the view is in the list.</summary>
		bool Contains(object value);
	}
}
