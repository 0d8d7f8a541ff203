using System;
using System.Collections.ObjectModel;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A state of a <see cref="DynamicLexer"/>: its pattern groups, the scopes that enter it, the child states it can
	/// enter, and the token made for text nothing matches.
	/// </summary>
	public class DynamicLexicalState : ILexicalState {

		private int id;
		private string key;
		private DynamicLexer lexer;
		private KeyedObservableCollection<DynamicLexicalState> childLexicalStates = new KeyedObservableCollection<DynamicLexicalState>();
		private Collection<DynamicLexicalPatternGroup> lexicalPatternGroups = new Collection<DynamicLexicalPatternGroup>();
		private DynamicLexicalScopeCollection lexicalScopes;
		private CaseSensitivity defaultCaseSensitivity = CaseSensitivity.Sensitive;

		/// <summary>Initializes a state.</summary>
		public DynamicLexicalState(int id, string key) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.id = id;
			this.key = key;
			lexicalScopes = new DynamicLexicalScopeCollection(this);
		}

		/// <summary>Gets or sets the id.</summary>
		public int Id {
			get { return id; }
			set { id = value; }
		}

		/// <summary>Gets the key.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Gets the lexer whose states hold this state.</summary>
		public DynamicLexer Lexer {
			get { return lexer; }
			internal set { lexer = value; }
		}

		ILexer ILexicalState.Lexer {
			get { return lexer; }
		}

		/// <summary>Gets or sets the token id of text that no pattern matches.</summary>
		public int DefaultTokenId { get; set; }

		/// <summary>Gets or sets the token key of text that no pattern matches.</summary>
		public string DefaultTokenKey { get; set; }

		/// <summary>Gets or sets the classification type of text that no pattern matches.</summary>
		public IClassificationType DefaultClassificationType { get; set; }

		/// <summary>Gets or sets the case sensitivity of groups that do not set their own.</summary>
		public CaseSensitivity DefaultCaseSensitivity {
			get { return defaultCaseSensitivity; }
			set { defaultCaseSensitivity = value; }
		}

		/// <summary>Gets the states this state can enter through their scopes.</summary>
		public IKeyedObservableCollection<DynamicLexicalState> ChildLexicalStates {
			get { return childLexicalStates; }
		}

		/// <summary>Gets the pattern groups matched inside this state.</summary>
		public Collection<DynamicLexicalPatternGroup> LexicalPatternGroups {
			get { return lexicalPatternGroups; }
		}

		/// <summary>Gets the scopes that enter this state from a parent state.</summary>
		public DynamicLexicalScopeCollection LexicalScopes {
			get { return lexicalScopes; }
		}

		public override string ToString() {
			return key + " (" + id + ")";
		}
	}
}
