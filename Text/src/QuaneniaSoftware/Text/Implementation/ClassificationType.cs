using System;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="IClassificationType"/>.
	/// </summary>
	public class ClassificationType : IClassificationType {

		private string key;
		private string description;

		/// <summary>Initializes a classification type whose description is its key.</summary>
		public ClassificationType(string key) : this(key, key) {}

		/// <summary>Initializes a classification type.</summary>
		public ClassificationType(string key, string description) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
			this.description = description;
		}

		public string Key {
			get { return key; }
		}

		public string Description {
			get { return description; }
		}

		public override string ToString() {
			return key;
		}
	}
}
