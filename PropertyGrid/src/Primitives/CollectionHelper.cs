namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections;
	using System.Reflection;

	/// <summary>
	/// Helps with generic collection conversions.
	/// </summary>
	public static class CollectionHelper {
		#region Public Methods

		/// <summary>
		/// Tries to add an item to a list.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool AddItem(object obj, object item) => AddItem(obj as IList, item);

		/// <summary>
		/// Tries to add an item to a list.
		/// </summary>
		public static bool AddItem(IList list, object item) {
			if ((list != null) && (!list.IsFixedSize) && (!list.IsReadOnly)) {
				list.Add(item);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Determines whether an item can be added to an existing collection.
		/// </summary>
		/// <param name="obj">The collection.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool CanAddItem(object obj) => CanAddItem(obj as IList);

		/// <summary>
		/// Determines whether an item can be added to an existing collection.
		/// </summary>
		/// <param name="obj">The collection.</param>
		/// <param name="allowNull">Whether to allow nulls to be created.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool CanAddItem(object obj, bool allowNull) => CanAddItem(obj as IList, allowNull);

		/// <summary>
		/// Determines whether an item can be added to an existing collection.
		/// </summary>
		/// <param name="list">The collection.</param>
		public static bool CanAddItem(IList list) => CanAddItem(list, false);

		/// <summary>
		/// Determines whether an item can be added to an existing collection.
		/// </summary>
		/// <param name="list">The collection.</param>
		/// <param name="allowNull">Whether to allow nulls to be created.</param>
		public static bool CanAddItem(IList list, bool allowNull) {
			if (list == null || list.IsFixedSize || list.IsReadOnly)
				return false;

			if (allowNull)
				return true;

			var type = GetItemType(list);
			if (type == null)
				return false;

			return type.IsValueType ? true : null != type.GetConstructor(System.Type.EmptyTypes);
		}

		/// <summary>
		/// Tries to create an item for an existing collection.
		/// </summary>
		/// <param name="obj">The collection.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static object CreateItem(object obj) => CreateItem(obj as IList);

		/// <summary>
		/// Tries to create an item for an existing collection.
		/// </summary>
		/// <param name="list">The collection.</param>
		public static object CreateItem(IList list) {
			if (list == null)
				return null;

			var type = GetItemType(list);

			if (type != null) {
				if (type.IsValueType || (type.GetConstructor(System.Type.EmptyTypes) != null))
					return Activator.CreateInstance(type);
			}

			return null;
		}

		#endregion

		#region Internal Methods

		internal static Type GetItemType(ICollection obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			var interfaces = obj.GetType().GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++) {
				var item = interfaces[i];
				if (item.IsGenericType && (item.GetGenericTypeDefinition() == typeof(global::System.Collections.Generic.ICollection<>)))
					return item.GetGenericArguments()[0];
			}

			return null;
		}

		internal static Type GetItemType(IDictionary obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			var interfaces = obj.GetType().GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++) {
				var item = interfaces[i];
				if (item.IsGenericType && (item.GetGenericTypeDefinition() == typeof(global::System.Collections.Generic.IDictionary<,>)))
					return item.GetGenericArguments()[1];
			}

			return null;
		}

		internal static Type GetItemType(IList obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			var interfaces = obj.GetType().GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++) {
				var item = interfaces[i];
				if (item.IsGenericType && (item.GetGenericTypeDefinition() == typeof(global::System.Collections.Generic.IList<>)))
					return item.GetGenericArguments()[0];
			}

			return null;
		}

		internal static bool IsCollectionType(Type item) {
			if (item == null)
				throw new ArgumentNullException("item");

			if (typeof(ICollection).IsAssignableFrom(item))
				return true;

			if (IsGenericCollectionType(item))
				return true;

			Type[] types = item.GetInterfaces();
			foreach (Type type in types) {
				if (IsGenericCollectionType(type))
					return true;
			}

			return false;
		}

		internal static int GetItemCount(object item) {
			var list = item as ICollection;
			if (list != null)
				return list.Count;

			if (item == null)
				return 0;

			Type[] types = item.GetType().GetInterfaces();
			foreach (Type type in types) {
				if (IsGenericCollectionType(type)) {
					PropertyInfo lengthProperty = type.GetProperty("Count");
					return (int)lengthProperty.GetValue(item, null);
				}
			}

			return 0;
		}
		#endregion

		#region Private Methods

		private static bool IsGenericCollectionType(Type type) {
			if (type.IsGenericType)
				return type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>);

			return false;
		}
		#endregion
	}
}
