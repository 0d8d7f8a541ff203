using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The default <see cref="ITextChangeType"/>.
	/// </summary>
	public class TextChangeType : ITextChangeType {

		private string key;
		private string description;
		private bool canMerge;

		/// <summary>Initializes a new instance of the <see cref="TextChangeType"/> class.</summary>
		public TextChangeType(string key, string description) : this(key, description, false) {}

		/// <summary>Initializes a new instance of the <see cref="TextChangeType"/> class.</summary>
		public TextChangeType(string key, string description, bool canMerge) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
			this.description = description;
			this.canMerge = canMerge;
		}

		/// <summary>Gets the key.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Gets the description.</summary>
		public string Description {
			get { return description; }
		}

		/// <summary>Gets whether changes of this type merge in the undo history.</summary>
		public bool CanMerge {
			get { return canMerge; }
		}

		/// <summary>Returns the key.</summary>
		public override string ToString() {
			return key;
		}
	}
}
