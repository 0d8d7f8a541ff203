using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Defines a lexical macro.
	/// </summary>
	public class DynamicLexicalMacro : ObjectBase, System.ICloneable, Text.Utility.IKeyedObject {

		private string key;
		private string pattern;

		/// <summary>
		/// Returns a clone of the macro.
		/// </summary>
		/// <returns>A clone of the macro.</returns>
		public object Clone() {
			return new DynamicLexicalMacro() {
				key = this.key,
				pattern = this.pattern,
			};
		}

		/// <summary>
		/// Gets or sets the key used to identify the macro.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.MergableProperty(false)]
		[System.ComponentModel.Description("A unique key that identifies the macro (e.g. UrlStart).")]
		public string Key {
			get => this.key;
			set {
				const int indexKey = 0;
				if (this.key == value)
					return;
				this.key = value;
				this.OnPropertyChanged(global::Module.Decrypt("", indexKey));
			}
		}
		
		/// <summary>
		/// Gets or sets the macro pattern.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.Description("The text regular expression pattern used by this macro (e.g. https?://).")]
		[System.ComponentModel.MergableProperty(false)]
		public string Pattern {
			get => this.pattern;
			set {
				const int indexPattern = 12;
				if (this.pattern == value)
					return;
				this.pattern = value;
				this.OnPropertyChanged(global::Module.Decrypt("", indexPattern));
			}
		}

	}
}
