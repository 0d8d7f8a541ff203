using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a classification type declared by a language project, with its default style.
	/// </summary>
	public class ClassificationType : ObjectBase, IKeyedObject {

		private HighlightingStyle defaultStyle;
		private string description;
		private string key;

		/// <summary>
		/// Gets or sets the default highlighting style of the classification type.
		/// </summary>
		public HighlightingStyle DefaultStyle {
			get { return this.defaultStyle; }
			set {
				if (this.defaultStyle == value)
					return;
				this.defaultStyle = value;
				this.OnPropertyChanged("DefaultStyle");
			}
		}

		/// <summary>
		/// Gets or sets the description of the classification type.
		/// </summary>
		public string Description {
			get { return this.description; }
			set {
				if (this.description == value)
					return;
				this.description = value;
				this.OnPropertyChanged("Description");
			}
		}

		/// <summary>
		/// Gets or sets the key of the classification type.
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
