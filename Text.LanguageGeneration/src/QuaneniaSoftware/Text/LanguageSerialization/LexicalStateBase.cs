using System;
using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// The base of a lexical state of a language project.
	/// </summary>
	public abstract class LexicalStateBase : ObjectBase, ICloneable, IKeyedObject {

		private string description;
		private int? id;
		private string key;

		/// <summary>
		/// Returns a deep copy of the lexical state.
		/// </summary>
		/// <returns>A duplicate of the lexical state.</returns>
		public abstract object Clone();

		/// <summary>
		/// Gets or sets the description of the lexical state.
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
		/// Gets or sets the optional integer ID of the lexical state.
		/// </summary>
		public int? Id {
			get { return this.id; }
			set {
				if (this.id == value)
					return;
				this.id = value;
				this.OnPropertyChanged("Id");
			}
		}

		/// <summary>
		/// Gets or sets the unique key of the lexical state.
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
