using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// Properties attached to an object, keyed by any object.
	/// </summary>
	public class PropertyDictionary : Dictionary<object, object> {

		/// <summary>Returns the value for a key, creating and storing it first if there is none.</summary>
		public T GetOrCreateSingleton<T>(object key, Func<T> creator) {
			if (key == null)
				throw new ArgumentNullException("key");
			if (creator == null)
				throw new ArgumentNullException("creator");
			object value;
			if (base.TryGetValue(key, out value) && value is T)
				return (T)value;
			T result = creator();
			this[key] = result;
			return result;
		}

		/// <summary>Gets the value for a key if it is a <typeparamref name="T"/>.</summary>
		public bool TryGetValue<T>(object key, out T value) {
			object item;
			if (key != null && base.TryGetValue(key, out item) && item is T) {
				value = (T)item;
				return true;
			}
			value = default(T);
			return false;
		}
	}
}
