/*
 * Stores classification types by key with case-insensitive lookups, plus a list that keeps
 * registration order for enumeration. Register is the only way in: a type whose key matches one
 * already stored, even in different case, is dropped and the stored instance is returned, so
 * callers should keep the returned object.
 */
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="IClassificationTypeRegistry"/>; keys are compared without regard to case.
	/// </summary>
	public class ClassificationTypeRegistry : IClassificationTypeRegistry {

		private Dictionary<string, IClassificationType> types = new Dictionary<string, IClassificationType>(StringComparer.OrdinalIgnoreCase);
		private List<IClassificationType> order = new List<IClassificationType>();

		public IClassificationType this[string key] {
			get {
				IClassificationType classificationType;
				if (key != null && types.TryGetValue(key, out classificationType))
					return classificationType;
				return null;
			}
		}

		public IEnumerable<IClassificationType> ClassificationTypes {
			// Returns a copy, so enumerating it is unaffected by later registrations.
			get { return order.ToArray(); }
		}

		public IClassificationType Register(IClassificationType classificationType) {
			if (classificationType == null)
				throw new ArgumentNullException("classificationType");
			IClassificationType existing;
			if (types.TryGetValue(classificationType.Key, out existing))
				return existing;
			types.Add(classificationType.Key, classificationType);
			order.Add(classificationType);
			return classificationType;
		}
	}
}
