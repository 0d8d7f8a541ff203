using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments {

	/// <summary>
	/// Names an adornment layer and where it sits among the view's layers.
	/// </summary>
	public class AdornmentLayerDefinition : IOrderable {

		private string key;
		private Ordering[] orderings;

		/// <summary>Initializes the definition.</summary>
		public AdornmentLayerDefinition(string key, params Ordering[] orderings) {
			if (key == null)
				throw new System.ArgumentNullException("key");
			this.key = key;
			this.orderings = orderings ?? new Ordering[0];
		}

		public string Key {
			get { return key; }
		}

		public IEnumerable<Ordering> Orderings {
			get { return orderings; }
		}
	}
}
