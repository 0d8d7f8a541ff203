using System.Collections.ObjectModel;
using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents an AST node type declared by a language project.
	/// </summary>
	public class AstNode : ObjectBase, IKeyedObject {

		private string description;
		private string inherits;
		private string key;
		private ObservableCollection<AstNodeProperty> properties = new ObservableCollection<AstNodeProperty>();

		/// <summary>
		/// Gets or sets the description of the node.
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
		/// Gets or sets the name of the type the node inherits, or <c>null</c> for the default base.
		/// </summary>
		public string Inherits {
			get { return this.inherits; }
			set {
				if (this.inherits == value)
					return;
				this.inherits = value;
				this.OnPropertyChanged("Inherits");
			}
		}

		/// <summary>
		/// Gets or sets the key of the node, which is also its class name.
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
		/// Gets the properties of the node.
		/// </summary>
		public ObservableCollection<AstNodeProperty> Properties {
			get { return this.properties; }
		}

	}

}
