using System;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// Says that an object goes before or after the object with a given key.
	/// </summary>
	public class Ordering {

		private string key;
		private OrderPlacement placement;

		/// <summary>Initializes a new instance of the <see cref="Ordering"/> class.</summary>
		public Ordering(string key, OrderPlacement placement) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
			this.placement = placement;
		}

		/// <summary>Gets the key of the other object.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Gets the placement relative to the other object.</summary>
		public OrderPlacement Placement {
			get { return placement; }
		}
	}
}
