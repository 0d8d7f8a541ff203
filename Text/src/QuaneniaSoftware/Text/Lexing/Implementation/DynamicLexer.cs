using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A lexer built at run time from lexical states, scopes and pattern groups.
	/// </summary>
	/// <remarks>
	/// At each offset, inside a state entered through a scope, the scope's end group (and, if allowed, the end groups of
	/// enclosing scopes) is tried first; a match leaves the state. Otherwise the start groups of the child states' scopes and
	/// the state's own pattern groups are tried and the longest match wins (the first one on a tie, scopes before groups);
	/// a scope start enters the child state. Text nothing matches becomes the state's default token.
	/// </remarks>
	public class DynamicLexer : IMergableLexer {

		private string key;
		private DynamicLexicalState defaultLexicalState;
		private KeyedObservableCollection<DynamicLexicalState> lexicalStates = new KeyedObservableCollection<DynamicLexicalState>();
		private KeyedObservableCollection<DynamicLexicalMacro> lexicalMacros = new KeyedObservableCollection<DynamicLexicalMacro>();
		private int macroVersion;
		private Dictionary<string, string> macroPatterns;
		private Tuple<ITextBufferReader, string> lastText;

		/// <summary>Initializes a lexer with a "Default" state.</summary>
		public DynamicLexer() {
			key = this.GetType().Name;
			lexicalStates.CollectionChanged += this.OnLexicalStatesChanged;
			lexicalMacros.CollectionChanged += delegate { macroVersion++; macroPatterns = null; };
			defaultLexicalState = new DynamicLexicalState(0, "Default");
			lexicalStates.Add(defaultLexicalState);
		}

		/// <summary>Gets the key.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Gets the state lexing starts in.</summary>
		public DynamicLexicalState DefaultLexicalState {
			get { return defaultLexicalState; }
		}

		/// <summary>Gets every state of the lexer.</summary>
		public IKeyedObservableCollection<DynamicLexicalState> LexicalStates {
			get { return lexicalStates; }
		}

		/// <summary>Gets the macros regex patterns can use.</summary>
		public IKeyedObservableCollection<DynamicLexicalMacro> LexicalMacros {
			get { return lexicalMacros; }
		}

		internal int MacroVersion {
			get { return macroVersion; }
		}

		internal IDictionary<string, string> GetMacroPatterns() {
			if (macroPatterns == null) {
				Dictionary<string, string> result = new Dictionary<string, string>();
				foreach (DynamicLexicalMacro macro in lexicalMacros)
					result[macro.Key] = macro.Pattern;
				macroPatterns = result;
			}
			return macroPatterns;
		}

		private void OnLexicalStatesChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if (e.NewItems != null) {
				foreach (DynamicLexicalState state in e.NewItems)
					state.Lexer = this;
			}
		}

		/// <summary>Returns the text a reader reads (kept for the last reader used; one object, so threads never mix readers).</summary>
		private string GetText(ITextBufferReader reader) {
			Tuple<ITextBufferReader, string> cached = lastText;
			if (cached != null && cached.Item1 == reader && cached.Item2.Length == reader.Length)
				return cached.Item2;
			string text = reader.GetSubstring(0, reader.Length);
			lastText = Tuple.Create(reader, text);
			return text;
		}

		/// <summary>Returns the root node (the default state).</summary>
		private ILexicalScopeStateNode CreateRootNode() {
			return new DynamicLexicalScopeStateNode(defaultLexicalState, null, null);
		}

		/// <summary>Finds what matches at an offset; returns the match length (0 if nothing) and sets the result fields.</summary>
		private int MatchAt(string text, int offset, ILexicalScopeStateNode scopeState, out DynamicLexicalPatternGroup group,
			out DynamicLexicalState tokenState, out ILexicalScopeStateNode nextScopeState) {
			group = null;
			tokenState = null;
			nextScopeState = scopeState;
			DynamicLexicalState state = (scopeState.LexicalState as DynamicLexicalState) ?? defaultLexicalState;

			// Scope ends: the current scope's, then (if allowed) those of enclosing scopes
			bool checkAncestors = true;
			for (ILexicalScopeStateNode node = scopeState; node != null && checkAncestors; node = node.Parent) {
				DynamicLexicalScope scope = node.LexicalScope as DynamicLexicalScope;
				if (scope == null)
					break;
				DynamicLexicalState scopeOwner = (node.LexicalState as DynamicLexicalState) ?? state;
				if (scope.EndLexicalPatternGroup != null) {
					int length = scope.EndLexicalPatternGroup.Match(scopeOwner, text, offset);
					if (length > 0) {
						group = scope.EndLexicalPatternGroup;
						tokenState = scopeOwner;
						nextScopeState = node.Parent ?? this.CreateRootNode();
						return length;
					}
				}
				checkAncestors = scope.IsAncestorEndScopeCheckEnabled;
			}

			// Child scope starts and the state's own groups: the longest match wins
			int bestLength = 0;
			foreach (DynamicLexicalState childState in state.ChildLexicalStates) {
				if (childState == null)
					continue;
				foreach (DynamicLexicalScope scope in childState.LexicalScopes) {
					if (scope.StartLexicalPatternGroup == null)
						continue;
					int length = scope.StartLexicalPatternGroup.Match(childState, text, offset);
					if (length > bestLength) {
						bestLength = length;
						group = scope.StartLexicalPatternGroup;
						tokenState = childState;
						nextScopeState = new DynamicLexicalScopeStateNode(childState, scope, scopeState);
					}
				}
			}
			foreach (DynamicLexicalPatternGroup patternGroup in state.LexicalPatternGroups) {
				int length = patternGroup.Match(state, text, offset);
				if (length > bestLength) {
					bestLength = length;
					group = patternGroup;
					tokenState = state;
					nextScopeState = scopeState;
				}
			}
			return bestLength;
		}

		/// <summary>Returns whether a match is one of the state's own groups that gives no token id, key or classification.</summary>
		private static bool IsDefaultText(DynamicLexicalPatternGroup group, DynamicLexicalState groupState, ILexicalScopeStateNode nextScopeState, DynamicLexicalState state, ILexicalScopeStateNode scopeState) {
			return (groupState == state) && (nextScopeState == scopeState) && !group.TokenId.HasValue && (group.TokenKey == null) && (group.ClassificationType == null);
		}

		/// <summary>Reads the token at the reader's offset; see <see cref="IMergableLexer.GetNextToken"/>.</summary>
		public IToken GetNextToken(ITextBufferReader reader, ref ILexicalScopeStateNode scopeState) {
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (scopeState == null || scopeState.LexicalState == null)
				scopeState = this.CreateRootNode();
			if (reader.IsAtEnd)
				return null;

			string text = this.GetText(reader);
			int start = reader.Offset;
			DynamicLexicalPatternGroup group;
			DynamicLexicalState tokenState;
			ILexicalScopeStateNode nextScopeState;
			int length = this.MatchAt(text, start, scopeState, out group, out tokenState, out nextScopeState);

			int id;
			string tokenKey;
			IClassificationType classificationType;
			DynamicLexicalState state = (scopeState.LexicalState as DynamicLexicalState) ?? defaultLexicalState;
			if (length > 0 && !IsDefaultText(group, tokenState, nextScopeState, state, scopeState)) {
				id = (group.TokenId.HasValue ? group.TokenId.Value : tokenState.DefaultTokenId);
				tokenKey = group.TokenKey ?? tokenState.DefaultTokenKey;
				classificationType = group.ClassificationType ?? tokenState.DefaultClassificationType;
			}
			else {
				// Default text runs until something matches (what a group with no token id, key or classification matches is default text too)
				tokenState = state;
				nextScopeState = scopeState;
				length = Math.Max(length, 1);
				while (start + length < text.Length) {
					DynamicLexicalPatternGroup nextGroup;
					DynamicLexicalState nextState;
					ILexicalScopeStateNode nextNode;
					int nextLength = this.MatchAt(text, start + length, scopeState, out nextGroup, out nextState, out nextNode);
					if (nextLength > 0 && !IsDefaultText(nextGroup, nextState, nextNode, state, scopeState))
						break;
					length += Math.Max(nextLength, 1);
				}
				id = state.DefaultTokenId;
				tokenKey = state.DefaultTokenKey;
				classificationType = state.DefaultClassificationType;
			}

			TextPosition startPosition = reader.Position;
			reader.Offset = start + length;
			TextPosition endPosition = reader.Position;
			scopeState = nextScopeState;
			return new DynamicToken(start, length, startPosition, endPosition, id, tokenKey, tokenState.Id, classificationType);
		}

		/// <summary>Lexes a snapshot range, resuming in the scope state the target gives, and hands each token to the target.</summary>
		public TextRange Parse(TextSnapshotRange snapshotRange, ILexerTarget parseTarget) {
			if (snapshotRange.IsDeleted)
				throw new ArgumentException("The snapshot range is deleted.", "snapshotRange");
			if (parseTarget == null)
				throw new ArgumentNullException("parseTarget");
			ITextSnapshot snapshot = snapshotRange.Snapshot;
			int startOffset = snapshotRange.FirstOffset;
			ILexerContext context = parseTarget.OnPreParse(ref startOffset);
			ILexicalScopeStateNode scopeState = (context != null ? context.ScopeState : null);

			TextSnapshotBufferReader reader = new TextSnapshotBufferReader(snapshot, startOffset);
			int endOffset = reader.Offset;
			while (!reader.IsAtEnd) {
				IToken token = this.GetNextToken(reader, ref scopeState);
				if (token == null)
					break;
				endOffset = token.EndOffset;
				if (!parseTarget.OnTokenParsed(token, scopeState))
					break;
				if (endOffset >= snapshotRange.LastOffset && snapshotRange.LastOffset < snapshot.Length)
					break;
			}
			parseTarget.OnPostParse(endOffset);
			return new TextRange(startOffset, endOffset);
		}
	}
}
