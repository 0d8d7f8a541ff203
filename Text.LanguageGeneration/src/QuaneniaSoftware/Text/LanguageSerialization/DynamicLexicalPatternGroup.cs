using System.Collections.ObjectModel;
using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Represents a group of explicit or regular expression patterns that yield one token.
	/// </summary>
	public class DynamicLexicalPatternGroup : ObjectBase, IKeyedObject {

		private CaseSensitivity? caseSensitivity;
		private string classificationTypeKey;
		private string key;
		private string lookAheadPattern;
		private string lookBehindPattern;
		private ObservableCollection<string> patterns = new ObservableCollection<string>();
		private DynamicLexicalPatternType patternType;
		private int? tokenId;
		private string tokenKey;

		/// <summary>
		/// Gets or sets the case sensitivity of the patterns, or <c>null</c> for the state's default.
		/// </summary>
		public CaseSensitivity? CaseSensitivity {
			get { return this.caseSensitivity; }
			set {
				if (this.caseSensitivity == value)
					return;
				this.caseSensitivity = value;
				this.OnPropertyChanged("CaseSensitivity");
			}
		}

		/// <summary>
		/// Gets or sets the key of the classification type of the matched text.
		/// </summary>
		public string ClassificationTypeKey {
			get { return this.classificationTypeKey; }
			set {
				if (this.classificationTypeKey == value)
					return;
				this.classificationTypeKey = value;
				this.OnPropertyChanged("ClassificationTypeKey");
			}
		}

		/// <summary>
		/// Gets or sets the optional key of the pattern group.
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
		/// Gets or sets the pattern that must follow a match.
		/// </summary>
		public string LookAheadPattern {
			get { return this.lookAheadPattern; }
			set {
				if (this.lookAheadPattern == value)
					return;
				this.lookAheadPattern = value;
				this.OnPropertyChanged("LookAheadPattern");
			}
		}

		/// <summary>
		/// Gets or sets the pattern that must precede a match.
		/// </summary>
		public string LookBehindPattern {
			get { return this.lookBehindPattern; }
			set {
				if (this.lookBehindPattern == value)
					return;
				this.lookBehindPattern = value;
				this.OnPropertyChanged("LookBehindPattern");
			}
		}

		/// <summary>
		/// Gets the patterns of the group.
		/// </summary>
		public ObservableCollection<string> Patterns {
			get { return this.patterns; }
		}

		/// <summary>
		/// Gets or sets whether the patterns are explicit text or regular expressions.
		/// </summary>
		public DynamicLexicalPatternType PatternType {
			get { return this.patternType; }
			set {
				if (this.patternType == value)
					return;
				this.patternType = value;
				this.OnPropertyChanged("PatternType");
			}
		}

		/// <summary>
		/// Gets or sets the optional ID of the token of the matched text.
		/// </summary>
		public int? TokenId {
			get { return this.tokenId; }
			set {
				if (this.tokenId == value)
					return;
				this.tokenId = value;
				this.OnPropertyChanged("TokenId");
			}
		}

		/// <summary>
		/// Gets or sets the key of the token of the matched text.
		/// </summary>
		public string TokenKey {
			get { return this.tokenKey; }
			set {
				if (this.tokenKey == value)
					return;
				this.tokenKey = value;
				this.OnPropertyChanged("TokenKey");
			}
		}

	}

}
