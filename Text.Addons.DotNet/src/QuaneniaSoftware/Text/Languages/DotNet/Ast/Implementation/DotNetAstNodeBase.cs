/*
 * Gives each .NET AST node a settable string value, and works out its children by reflection.
 * Reading Children scans the node's node-typed properties and collects their non-null nodes into a
 * fresh read-only list. The list of such properties is built once per concrete type and cached in
 * a static dictionary under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A base class for the nodes of the .NET AST: a settable value, and children taken from the node's properties.
	/// </summary>
	public abstract class DotNetAstNodeBase : AstNodeBase {

		/// <summary>
		/// Keyed by concrete node type and shared by all threads, so it is only touched inside the
		/// lock in GetChildProperties.
		/// </summary>
		private static readonly Dictionary<Type, PropertyInfo[]> childProperties = new Dictionary<Type, PropertyInfo[]>();
		private string value;

		/// <summary>
		/// Gets the child nodes: the nodes the properties hold, in declaration order (a snapshot; change the properties
		/// to change the children).
		/// </summary>
		public override IList<IAstNode> Children {
			get {
				List<IAstNode> children = new List<IAstNode>();
				foreach (PropertyInfo property in GetChildProperties(this.GetType())) {
					object propertyValue = property.GetValue(this, null);
					IAstNode node = propertyValue as IAstNode;
					if (node != null)
						children.Add(node);
					else if (propertyValue is IEnumerable) {
						// Items keep their list order; null and non-node items are skipped.
						foreach (object item in (IEnumerable)propertyValue) {
							if (item is IAstNode)
								children.Add((IAstNode)item);
						}
					}
				}
				return new ReadOnlyCollection<IAstNode>(children);
			}
		}

		/// <summary>Gets or sets the value.</summary>
		public override string Value {
			get { return value; }
			set { this.value = value; }
		}

		private static PropertyInfo[] GetChildProperties(Type type) {
			lock (childProperties) {
				PropertyInfo[] properties;
				if (!childProperties.TryGetValue(type, out properties)) {
					List<Type> hierarchy = new List<Type>();
					// Inserting at the front puts base-type properties ahead of derived ones.
					for (Type current = type; (current != null) && (current != typeof(DotNetAstNodeBase)); current = current.BaseType)
						hierarchy.Insert(0, current);

					List<PropertyInfo> list = new List<PropertyInfo>();
					foreach (Type current in hierarchy) {
						PropertyInfo[] declared = current.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
						// GetProperties has no fixed order; sorting by metadata token restores
						// declaration order.
						Array.Sort(declared, (x, y) => x.MetadataToken.CompareTo(y.MetadataToken));
						foreach (PropertyInfo property in declared) {
							// Indexers, Parent and Children are skipped so the scan never climbs
							// up or reads itself.
							if ((property.GetIndexParameters().Length > 0) || (property.Name == "Parent") || (property.Name == "Children"))
								continue;
							Type propertyType = property.PropertyType;
							// Only properties typed as a node, or exactly IList of a node type,
							// count; flags like HasMembers drop out.
							if (typeof(IAstNode).IsAssignableFrom(propertyType))
								list.Add(property);
							else if (propertyType.IsGenericType && (propertyType.GetGenericTypeDefinition() == typeof(IList<>)) && typeof(IAstNode).IsAssignableFrom(propertyType.GetGenericArguments()[0]))
								list.Add(property);
						}
					}
					properties = list.ToArray();
					childProperties.Add(type, properties);
				}
				return properties;
			}
		}
	}
}
