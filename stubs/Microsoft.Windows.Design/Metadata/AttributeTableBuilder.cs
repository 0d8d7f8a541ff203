// Stand-in for the Visual Studio/Blend designer extensibility library (Microsoft.Windows.Design), which no
// package serves: only the members this solution calls, done plainly.

namespace Microsoft.Windows.Design.Metadata {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Collects design-time attributes per type and makes an <see cref="AttributeTable"/> of them.
	/// </summary>
	public class AttributeTableBuilder {

		private readonly Dictionary<Type, List<Attribute>> attributesByType = new Dictionary<Type, List<Attribute>>();

		/// <summary>
		/// Adds attributes to a type.
		/// </summary>
		/// <param name="type">The type that the attributes describe.</param>
		/// <param name="attributes">The attributes.</param>
		public void AddCustomAttributes(Type type, params Attribute[] attributes) {
			List<Attribute> list;
			if (!attributesByType.TryGetValue(type, out list)) {
				list = new List<Attribute>();
				attributesByType.Add(type, list);
			}
			list.AddRange(attributes);
		}

		/// <summary>
		/// Makes a table of the attributes added so far.
		/// </summary>
		/// <returns>The new table; later additions to this builder don't change it.</returns>
		public AttributeTable CreateTable() {
			return new AttributeTable(attributesByType);
		}

	}

}
