using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Refers to a lexical state by its key.
	/// </summary>
	public class DynamicLexicalStateRef : ObjectBase, IKeyedObject {

		private string key;

		/// <summary>
		/// Gets or sets the key of the referenced lexical state.
		/// </summary>
		public string Key {
			get { return this.key; }
			set {
				if (this.key == value)
					return;
				this.key = value;
				this.OnPropertyChanged("Key");
			}
		}

	}

}
