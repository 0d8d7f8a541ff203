using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text.RegularExpressions;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A group of patterns that make one kind of token.
	/// </summary>
	public class DynamicLexicalPatternGroup {

		private DynamicLexicalPatternType patternType;
		private string tokenKey;
		private IClassificationType classificationType;
		private ObservableCollection<DynamicLexicalPattern> patterns = new ObservableCollection<DynamicLexicalPattern>();
		private string lookBehindPattern;
		private string lookAheadPattern;
		private CaseSensitivity? caseSensitivity;

		// Compiled form, rebuilt when the patterns or macros change
		private Regex regex;
		private string[] literals;
		private Regex lookBehindRegex;
		private Regex lookAheadRegex;
		private bool ignoreCase;
		private bool isCompiled;
		private int compiledMacroVersion = -1;

		/// <summary>Initializes a group.</summary>
		public DynamicLexicalPatternGroup(DynamicLexicalPatternType patternType, string tokenKey, IClassificationType classificationType) {
			this.patternType = patternType;
			this.tokenKey = tokenKey;
			this.classificationType = classificationType;
			patterns.CollectionChanged += delegate { isCompiled = false; };
		}

		/// <summary>Gets how the patterns are read.</summary>
		public DynamicLexicalPatternType PatternType {
			get { return patternType; }
		}

		/// <summary>Gets or sets the token key; <see langword="null"/> uses the state's default key.</summary>
		public string TokenKey {
			get { return tokenKey; }
			set { tokenKey = value; }
		}

		/// <summary>Gets or sets the token id; <see langword="null"/> uses the state's default id.</summary>
		public int? TokenId { get; set; }

		/// <summary>Gets or sets the classification type; <see langword="null"/> uses the state's default.</summary>
		public IClassificationType ClassificationType {
			get { return classificationType; }
			set { classificationType = value; }
		}

		/// <summary>Gets the patterns.</summary>
		public Collection<DynamicLexicalPattern> Patterns {
			get { return patterns; }
		}

		/// <summary>Gets or sets a regular expression that the text just before a match must end with.</summary>
		public string LookBehindPattern {
			get { return lookBehindPattern; }
			set { lookBehindPattern = value; isCompiled = false; }
		}

		/// <summary>Gets or sets a regular expression that the text just after a match must start with.</summary>
		public string LookAheadPattern {
			get { return lookAheadPattern; }
			set { lookAheadPattern = value; isCompiled = false; }
		}

		/// <summary>Gets or sets the case sensitivity; <see langword="null"/> uses the state's default.</summary>
		public CaseSensitivity? CaseSensitivity {
			get { return caseSensitivity; }
			set { caseSensitivity = value; isCompiled = false; }
		}

		private void Compile(DynamicLexicalState state) {
			DynamicLexer lexer = state.Lexer;
			IDictionary<string, string> macros = (lexer != null ? lexer.GetMacroPatterns() : new Dictionary<string, string>());
			int macroVersion = (lexer != null ? lexer.MacroVersion : 0);
			CaseSensitivity sensitivity = caseSensitivity ?? state.DefaultCaseSensitivity;
			bool newIgnoreCase = (sensitivity != Text.CaseSensitivity.Sensitive);
			if (isCompiled && compiledMacroVersion == macroVersion && ignoreCase == newIgnoreCase)
				return;

			ignoreCase = newIgnoreCase;
			RegexOptions options = RegexOptions.CultureInvariant | (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
			try {
				lookBehindRegex = (String.IsNullOrEmpty(lookBehindPattern) ? null : new Regex("(?:" + RegexHelper.ExpandMacros(lookBehindPattern, macros) + @")\G", options | RegexOptions.RightToLeft));
				lookAheadRegex = (String.IsNullOrEmpty(lookAheadPattern) ? null : new Regex(@"\G(?:" + RegexHelper.ExpandMacros(lookAheadPattern, macros) + ")", options));
				if (patternType == DynamicLexicalPatternType.Explicit) {
					List<string> texts = new List<string>();
					foreach (DynamicLexicalPattern pattern in patterns) {
						foreach (string text in pattern.Pattern.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
							if (!texts.Contains(text))
								texts.Add(text);
						}
					}
					// Longest first, so "<!--" wins over "<"
					texts.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
					literals = texts.ToArray();
					regex = null;
				}
				else {
					StringBuilder alternation = new StringBuilder();
					foreach (DynamicLexicalPattern pattern in patterns) {
						if (alternation.Length > 0)
							alternation.Append('|');
						alternation.Append("(?:").Append(RegexHelper.ExpandMacros(pattern.Pattern, macros)).Append(')');
					}
					regex = (alternation.Length > 0 ? new Regex(@"\G(?:" + alternation + ")", options) : null);
					literals = null;
				}
			}
			catch (ArgumentException ex) {
				throw new InvalidRegexPatternException(ex.Message, ex);
			}
			compiledMacroVersion = macroVersion;
			isCompiled = true;
		}

		/// <summary>Returns the length of the match at an offset of the text (0 if none); <paramref name="state"/> is the state it is matched in.</summary>
		internal int Match(DynamicLexicalState state, string text, int offset) {
			this.Compile(state);
			if (offset >= text.Length)
				return 0;
			if (lookBehindRegex != null && !lookBehindRegex.Match(text, 0, offset).Success)
				return 0;
			int length = 0;
			if (literals != null) {
				StringComparison comparison = (ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
				foreach (string literal in literals) {
					if (literal.Length > text.Length - offset || String.Compare(text, offset, literal, 0, literal.Length, comparison) != 0)
						continue;
					// A literal that ends in a word character must not run on into another word character (keywords)
					int end = offset + literal.Length;
					if (IsWordCharacter(literal[literal.Length - 1]) && end < text.Length && IsWordCharacter(text[end]))
						continue;
					if (lookAheadRegex != null && !lookAheadRegex.Match(text, end).Success)
						continue;
					length = literal.Length;
					break;
				}
			}
			else if (regex != null) {
				Match match = regex.Match(text, offset);
				if (match.Success && match.Length > 0 && (lookAheadRegex == null || lookAheadRegex.Match(text, offset + match.Length).Success))
					length = match.Length;
			}
			return length;
		}

		private static bool IsWordCharacter(char ch) {
			return char.IsLetterOrDigit(ch) || ch == '_';
		}

		public override string ToString() {
			return (tokenKey ?? "(default)") + " [" + patternType + "]";
		}
	}
}
