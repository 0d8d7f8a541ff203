using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// Sorts objects by their <see cref="Ordering"/> relationships.
	/// </summary>
	public static class OrderableHelper {

		/// <summary>
		/// Returns the items sorted so each goes before or after the keyed items its orderings name; items with no
		/// constraint between them keep their original order. Orderings naming missing keys are ignored, as are those closing a cycle.
		/// </summary>
		public static T[] Sort<T>(T[] items) {
			if (items == null)
				throw new ArgumentNullException("items");
			int count = items.Length;
			Dictionary<string, int> indexByKey = new Dictionary<string, int>();
			for (int index = 0; index < count; index++) {
				IKeyedObject keyed = items[index] as IKeyedObject;
				if (keyed != null && keyed.Key != null && !indexByKey.ContainsKey(keyed.Key))
					indexByKey.Add(keyed.Key, index);
			}

			// Edges: "a must come before b"
			List<int>[] successors = new List<int>[count];
			int[] predecessorCounts = new int[count];
			for (int index = 0; index < count; index++)
				successors[index] = new List<int>();
			for (int index = 0; index < count; index++) {
				IOrderable orderable = items[index] as IOrderable;
				if (orderable == null || orderable.Orderings == null)
					continue;
				foreach (Ordering ordering in orderable.Orderings) {
					int other;
					if (ordering == null || !indexByKey.TryGetValue(ordering.Key, out other) || other == index)
						continue;
					int before = (ordering.Placement == OrderPlacement.Before ? index : other);
					int after = (ordering.Placement == OrderPlacement.Before ? other : index);
					if (!successors[before].Contains(after)) {
						successors[before].Add(after);
						predecessorCounts[after]++;
					}
				}
			}

			// Stable topological sort: always take the first ready item in the original order
			T[] result = new T[count];
			bool[] done = new bool[count];
			for (int position = 0; position < count; position++) {
				int next = -1;
				for (int index = 0; index < count; index++) {
					if (!done[index] && predecessorCounts[index] == 0) {
						next = index;
						break;
					}
				}
				if (next < 0) {
					// A cycle: take the first remaining item
					for (int index = 0; index < count; index++) {
						if (!done[index]) {
							next = index;
							break;
						}
					}
				}
				done[next] = true;
				result[position] = items[next];
				foreach (int successor in successors[next])
					predecessorCounts[successor]--;
			}
			return result;
		}
	}
}
