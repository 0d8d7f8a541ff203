using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A set of classification types, found by key.
	/// </summary>
	public interface IClassificationTypeRegistry {

		/// <summary>Gets the classification type with a key, or <see langword="null"/>.</summary>
		IClassificationType this[string key] { get; }

		/// <summary>Gets every registered classification type.</summary>
		IEnumerable<IClassificationType> ClassificationTypes { get; }

		/// <summary>Adds a classification type, or returns the one already registered with its key.</summary>
		IClassificationType Register(IClassificationType classificationType);
	}
}
