using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a transition from a lexical state or scope to a child language.
	/// </summary>
	public class LexicalStateTransition : ObjectBase {

		private FileRef childLanguage;
		private DynamicLexicalScope childLexicalScope;

		/// <summary>
		/// Gets or sets the file of the child language.
		/// </summary>
		public FileRef ChildLanguage {
			get { return this.childLanguage; }
			set {
				if (this.childLanguage == value)
					return;
				this.childLanguage = value;
				this.OnPropertyChanged("ChildLanguage");
			}
		}

		/// <summary>
		/// Gets or sets the scope whose end pattern group returns from the child language.
		/// </summary>
		public DynamicLexicalScope ChildLexicalScope {
			get { return this.childLexicalScope; }
			set {
				if (this.childLexicalScope == value)
					return;
				this.childLexicalScope = value;
				this.OnPropertyChanged("ChildLexicalScope");
			}
		}

	}

}
