using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a scope of a dynamic lexical state: the pattern groups that start and end it.
	/// </summary>
	public class DynamicLexicalScope : ObjectBase {

		private DynamicLexicalPatternGroup endLexicalPatternGroup;
		private bool isAncestorEndScopeCheckEnabled = true;
		private DynamicLexicalPatternGroup startLexicalPatternGroup;
		private LexicalStateTransition transition;

		/// <summary>
		/// Gets or sets the pattern group that ends the scope.
		/// </summary>
		public DynamicLexicalPatternGroup EndLexicalPatternGroup {
			get { return this.endLexicalPatternGroup; }
			set {
				if (this.endLexicalPatternGroup == value)
					return;
				this.endLexicalPatternGroup = value;
				this.OnPropertyChanged("EndLexicalPatternGroup");
			}
		}

		/// <summary>
		/// Gets or sets whether the end patterns of ancestor scopes are checked while in this scope.
		/// </summary>
		public bool IsAncestorEndScopeCheckEnabled {
			get { return this.isAncestorEndScopeCheckEnabled; }
			set {
				if (this.isAncestorEndScopeCheckEnabled == value)
					return;
				this.isAncestorEndScopeCheckEnabled = value;
				this.OnPropertyChanged("IsAncestorEndScopeCheckEnabled");
			}
		}

		/// <summary>
		/// Gets or sets the pattern group that starts the scope.
		/// </summary>
		public DynamicLexicalPatternGroup StartLexicalPatternGroup {
			get { return this.startLexicalPatternGroup; }
			set {
				if (this.startLexicalPatternGroup == value)
					return;
				this.startLexicalPatternGroup = value;
				this.OnPropertyChanged("StartLexicalPatternGroup");
			}
		}

		/// <summary>
		/// Gets or sets the transition to another language made by the scope.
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
