using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a lexical state of a dynamic lexer.
	/// </summary>
	public class DynamicLexicalState : LexicalStateBase {

		private ObservableCollection<DynamicLexicalStateRef> childLexicalStates = new ObservableCollection<DynamicLexicalStateRef>();
		private CaseSensitivity defaultCaseSensitivity = CaseSensitivity.Insensitive;
		private string defaultClassificationTypeKey;
		private int? defaultTokenId;
		private string defaultTokenKey;
		private ObservableCollection<DynamicLexicalPatternGroup> lexicalPatternGroups = new ObservableCollection<DynamicLexicalPatternGroup>();
		private ObservableCollection<DynamicLexicalScope> lexicalScopes = new ObservableCollection<DynamicLexicalScope>();
		private LexicalStateTransition transition;

		/// <summary>
		/// Returns a copy of the lexical state with the same settings, scopes, pattern groups and child states.
		/// </summary>
		/// <returns>A duplicate of the lexical state.</returns>
		public override object Clone() {
			DynamicLexicalState result = new DynamicLexicalState();
			result.Description = this.Description;
			result.Id = this.Id;
			result.Key = this.Key;
			result.defaultCaseSensitivity = this.defaultCaseSensitivity;
			result.defaultClassificationTypeKey = this.defaultClassificationTypeKey;
			result.defaultTokenId = this.defaultTokenId;
			result.defaultTokenKey = this.defaultTokenKey;
			result.transition = this.transition;
			foreach (DynamicLexicalStateRef item in this.childLexicalStates)
				result.childLexicalStates.Add(item);
			foreach (DynamicLexicalPatternGroup item in this.lexicalPatternGroups)
				result.lexicalPatternGroups.Add(item);
			foreach (DynamicLexicalScope item in this.lexicalScopes)
				result.lexicalScopes.Add(item);
			return result;
		}

		/// <summary>
		/// Gets the references to the lexical states that may be entered from this state.
		/// </summary>
		public ObservableCollection<DynamicLexicalStateRef> ChildLexicalStates {
			get { return this.childLexicalStates; }
		}

		/// <summary>
		/// Gets or sets the default case sensitivity of the state's patterns.
		/// </summary>
		public CaseSensitivity DefaultCaseSensitivity {
			get { return this.defaultCaseSensitivity; }
			set {
				if (this.defaultCaseSensitivity == value)
					return;
				this.defaultCaseSensitivity = value;
				this.OnPropertyChanged("DefaultCaseSensitivity");
			}
		}

		/// <summary>
		/// Gets or sets the key of the classification type of text that no pattern matches.
		/// </summary>
		public string DefaultClassificationTypeKey {
			get { return this.defaultClassificationTypeKey; }
			set {
				if (this.defaultClassificationTypeKey == value)
					return;
				this.defaultClassificationTypeKey = value;
				this.OnPropertyChanged("DefaultClassificationTypeKey");
			}
		}

		/// <summary>
		/// Gets or sets the ID of the token of text that no pattern matches.
		/// </summary>
		public int? DefaultTokenId {
			get { return this.defaultTokenId; }
			set {
				if (this.defaultTokenId == value)
					return;
				this.defaultTokenId = value;
				this.OnPropertyChanged("DefaultTokenId");
			}
		}

		/// <summary>
		/// Gets or sets the key of the token of text that no pattern matches.
		/// </summary>
		public string DefaultTokenKey {
			get { return this.defaultTokenKey; }
			set {
				if (this.defaultTokenKey == value)
					return;
				this.defaultTokenKey = value;
				this.OnPropertyChanged("DefaultTokenKey");
			}
		}

		/// <summary>
		/// Gets the pattern groups of the state.
		/// </summary>
		public ObservableCollection<DynamicLexicalPatternGroup> LexicalPatternGroups {
			get { return this.lexicalPatternGroups; }
		}

		/// <summary>
		/// Gets the scopes that enter this state.
		/// </summary>
		public ObservableCollection<DynamicLexicalScope> LexicalScopes {
			get { return this.lexicalScopes; }
		}

		/// <summary>
		/// Gets or sets the transition to another language made by this state.
		/// </summary>
		public LexicalStateTransition Transition {
			get { return this.transition; }
			set {
				if (this.transition == value)
					return;
				this.transition = value;
				this.OnPropertyChanged("Transition");
			}
		}

	}

}
