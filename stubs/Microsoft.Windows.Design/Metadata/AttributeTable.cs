// Stand-in for the Visual Studio/Blend designer extensibility library (Microsoft.Windows.Design), which no
// package serves: only the members this solution calls, done plainly.

namespace Microsoft.Windows.Design.Metadata {
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// A read-only table of design-time attributes per type, made by an <see cref="AttributeTableBuilder"/>.
	/// </summary>
	public sealed class AttributeTable {

		private readonly Dictionary<Type, List<Attribute>> attributesByType;

		/// <summary>
		/// Initializes a new instance of the <see cref="AttributeTable"/> class over a copy of the builder's attributes.
		/// </summary>
		internal AttributeTable(Dictionary<Type, List<Attribute>> attributesByType) {
			this.attributesByType = new Dictionary<Type, List<Attribute>>();
			foreach (KeyValuePair<Type, List<Attribute>> entry in attributesByType)
				this.attributesByType.Add(entry.Key, new List<Attribute>(entry.Value));
		}

		/// <summary>
		/// Gets the types that have attributes in this table.
		/// </summary>
		public IEnumerable<Type> AttributedTypes {
			get { return attributesByType.Keys; }
		}

		/// <summary>
		/// Gets the attributes that the table adds to a type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>The attributes, in the order they were added; empty if there are none.</returns>
		public IEnumerable GetCustomAttributes(Type type) {
			List<Attribute> attributes;
			if (attributesByType.TryGetValue(type, out attributes))
				return attributes.AsReadOnly();
			return new Attribute[0];
		}

	}

}
