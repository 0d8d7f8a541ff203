using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a property of an AST node type.
	/// </summary>
	public class AstNodeProperty : ObjectBase, IKeyedObject {

		private string description;
		private string key;
		private AstNodePropertyType propertyType;
		private string type;

		/// <summary>
		/// Gets or sets the description of the property.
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
		/// Gets or sets the key of the property, which is also its name.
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

		/// <summary>
		/// Gets or sets whether the property holds a value, a node or a list of either.
		/// </summary>
		public AstNodePropertyType PropertyType {
			get { return this.propertyType; }
			set {
				if (this.propertyType == value)
					return;
				this.propertyType = value;
				this.OnPropertyChanged("PropertyType");
			}
		}

		/// <summary>
		/// Gets or sets the name of the type of the property's values, or <c>null</c> for the default.
		/// </summary>
		public string Type {
			get { return this.type; }
			set {
				if (this.type == value)
					return;
				this.type = value;
				this.OnPropertyChanged("Type");
			}
		}

	}

}
