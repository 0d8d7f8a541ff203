using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Provides helper methods for the logical tree.
	/// </summary>
	public static class LogicalTreeHelperExtended {

		/// <summary>
		/// Adds an item of a merge: enumerators and collections are expanded, <c>null</c> is skipped, anything else is one child.
		/// </summary>
		/// <param name="children">The list of children.</param>
		/// <param name="item">The item.</param>
		private static void AddItem(List<object> children, object item) {
			if (item == null)
				return;

			IEnumerator enumerator = item as IEnumerator;
			if (enumerator != null) {
				while (enumerator.MoveNext()) {
					if (enumerator.Current != null)
						children.Add(enumerator.Current);
				}
				return;
			}

			IEnumerable enumerable = item as IEnumerable;
			if ((enumerable != null) && !(item is string)) {
				foreach (object child in enumerable) {
					if (child != null)
						children.Add(child);
				}
				return;
			}

			children.Add(item);
		}

		/// <summary>
		/// Merges logical children into one enumerator.
		/// </summary>
		/// <param name="enumerator">The enumerator of the existing logical children, which may be <c>null</c>.</param>
		/// <param name="items">The other children: single objects, collections or enumerators; <c>null</c> items are skipped.</param>
		/// <returns>An enumerator over all the children, in order.</returns>
		public static IEnumerator Merge(IEnumerator enumerator, params object[] items) {
			List<object> children = new List<object>();
			AddItem(children, enumerator);
			if (items != null) {
				foreach (object item in items)
					AddItem(children, item);
			}
			return children.GetEnumerator();
		}

		/// <summary>
		/// Merges logical children into one enumerator.
		/// </summary>
		/// <param name="items">The children: single objects, collections or enumerators; <c>null</c> items are skipped.</param>
		/// <returns>An enumerator over all the children, in order.</returns>
		public static IEnumerator Merge(params object[] items) {
			return Merge((IEnumerator)null, items);
		}

	}

}
