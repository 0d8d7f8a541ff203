/*
 * Exposes a lexer built from editable lexical states and macros, and through ILexer turns the
 * states into flat lists of lexical states and token declarations keyed by name. Each list is
 * rebuilt on every read in two passes. The first pass maps each keyed item that already has an id.
 * The second pass gives fresh ids, starting just past the largest existing one, to keyed items
 * that lack one. The first item seen with a key wins, and items with a null or empty key never
 * appear.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Defines behavior for a lexer used for syntax highlighting and parsing.
	/// </summary>
	public class DynamicLexer : ObjectBase, ILexer {

		/// <summary>
		/// ILexer reads go to the computed lists below, not to the editable collections, so callers
		/// get lists with ids filled in.
		/// </summary>
		System.Collections.Generic.IList<LexicalStateBase> ILexer.LexicalStates { get => this.LexicalStateList; }
		System.Collections.Generic.IList<TokenDeclarationBase> ILexer.TokenDeclarations { get => this.TokenDeclarationList; }

		/// <summary>
		/// Macros take no part in either ILexer list; only the states feed them.
		/// </summary>
		private System.Collections.ObjectModel.ObservableCollection<DynamicLexicalMacro> lexicalMacros = new System.Collections.ObjectModel.ObservableCollection<DynamicLexicalMacro>();
		private System.Collections.ObjectModel.ObservableCollection<DynamicLexicalState> lexicalStates = new System.Collections.ObjectModel.ObservableCollection<DynamicLexicalState>();

		/// <summary>
		/// Adds a state to the map only if it is non-null, has an id, has a non-empty key and its
		/// key is not yet mapped, so the first state per key is kept.
		/// </summary>
		static void EnsureLexicalStateKeyMap(Dictionary<string, LexicalStateBase> lexicalStatesByKey, LexicalStateBase lexicalState) {
			if (lexicalState == null)
				return;
			int? lexicalStateId = lexicalState.Id;
			if (!lexicalStateId.HasValue)
				return;
			if (string.IsNullOrEmpty(lexicalState.Key))
				return;
			if (lexicalStatesByKey.ContainsKey(lexicalState.Key))
				return;
			lexicalStatesByKey[lexicalState.Key] = lexicalState;
		}

		static void EnsureTokenDeclarationKeyMap(Dictionary<string, TokenDeclarationBase> tokenDeclarationsByKey, TokenDeclarationBase tokenDeclaration) {
			if (tokenDeclaration == null)
				return;
			int? tokenDeclarationId = tokenDeclaration.Id;
			if (!tokenDeclarationId.HasValue)
				return;
			if (string.IsNullOrEmpty(tokenDeclaration.Key))
				return;
			if (tokenDeclarationsByKey.ContainsKey(tokenDeclaration.Key))
				return;
			tokenDeclarationsByKey[tokenDeclaration.Key] = tokenDeclaration;
		}
		
		/// <summary>
		/// Acts only on a keyed state without an id whose key is not mapped yet; a state with an id
		/// was handled by the first pass, and an id-less item whose key is already mapped is
		/// dropped.
		/// </summary>
		static void EnsureValidLexicalStateId(Dictionary<string, LexicalStateBase> lexicalStatesByKey, LexicalStateBase lexicalState, ref int startingId) {
			int? lexicalStateId = lexicalState.Id;
			if (!lexicalStateId.HasValue) {
				if (string.IsNullOrEmpty(lexicalState.Key))
					return;

				LexicalStateBase existingLexicalState;
				if (lexicalStatesByKey.TryGetValue(lexicalState.Key, out existingLexicalState))
					return;

				// The id goes on the object returned by Clone, and that object is what the map
				// holds, not the instance in LexicalStates.
				lexicalState = (LexicalStateBase)lexicalState.Clone();
				lexicalState.Id = startingId;
				EnsureLexicalStateKeyMap(lexicalStatesByKey, lexicalState);
				// Advances the shared counter only when an id was used, so new ids stay
				// consecutive.
				startingId++;
			}
		}

		static void EnsureValidTokenDeclarationId(Dictionary<string, TokenDeclarationBase> tokenDeclarationsByKey, TokenDeclarationBase tokenDeclaration, ref int startingId) {
			int? tokenDeclarationId = tokenDeclaration.Id;
			if (!tokenDeclarationId.HasValue) {
				if (string.IsNullOrEmpty(tokenDeclaration.Key))
					return;

				TokenDeclarationBase existingTokenDeclaration;
				if (tokenDeclarationsByKey.TryGetValue(tokenDeclaration.Key, out existingTokenDeclaration))
					return;
				
				// Unlike states, the declaration is given its id directly; callers pass a new
				// ProgrammaticTokenDeclaration each time.
				tokenDeclaration.Id = startingId;
				EnsureTokenDeclarationKeyMap(tokenDeclarationsByKey, tokenDeclaration);
				startingId++;
			}
		}

		IList<LexicalStateBase> LexicalStateList {
			get {
				var lexicalStatesByKey = new Dictionary<string, LexicalStateBase>();

				// Lexical states that already have ids
				foreach (var lexicalState in this.lexicalStates) {
					if (lexicalState != null)
						EnsureLexicalStateKeyMap(lexicalStatesByKey, lexicalState);
				}
				
				// Collects distinct existing ids and sorts them only to find the largest: with ids
				// 3 and 7, new states get 8, then 9, and with no ids the first gets 1.
				var allIDs = new List<int>();
				foreach (var lexicalState in lexicalStatesByKey.Values) {
					if (!allIDs.Contains(lexicalState.Id.Value))
						allIDs.Add(lexicalState.Id.Value);
				}
				allIDs.Sort();
				int startingLexicalStateId = (allIDs.Count > 0 ? allIDs[allIDs.Count - 1] + 1 : 1);

				// Generate ids for any lexical states that don't have them
				foreach (var lexicalState in this.lexicalStates) {
					if (lexicalState != null)
						EnsureValidLexicalStateId(lexicalStatesByKey, lexicalState, ref startingLexicalStateId);
				}
				// The result is a new list on every read, so adding to it does not change
				// LexicalStates.
				return new List<LexicalStateBase>(lexicalStatesByKey.Values);
			}
		}
		
		/// <summary>
		/// Declarations come from each state's default token, from the start and end groups of its
		/// scopes, and from its pattern groups, each wrapped in a new ProgrammaticTokenDeclaration.
		/// </summary>
		IList<TokenDeclarationBase> TokenDeclarationList {
			get {
				var tokenDeclarationsByKey = new Dictionary<string, TokenDeclarationBase>();
				
				// Token declarations that already have ids
				foreach (var lexicalState in lexicalStates) {
					if (lexicalState == null)
						continue;
					// The same sources are walked twice; this pass keeps only those with a token
					// id, so a key bound to an explicit id wins over id-less uses wherever they
					// appear.
					EnsureTokenDeclarationKeyMap(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
						ClassificationTypeKey = lexicalState.DefaultClassificationTypeKey,
						Id = lexicalState.DefaultTokenId,
						Key = lexicalState.DefaultTokenKey,
					});
					foreach (var lexicalScope in lexicalState.LexicalScopes) {
						if (lexicalScope == null)
							continue;
						if (lexicalScope.StartLexicalPatternGroup != null)
							EnsureTokenDeclarationKeyMap(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalScope.StartLexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalScope.StartLexicalPatternGroup.TokenId,
								Key = lexicalScope.StartLexicalPatternGroup.TokenKey,
							});
						if (lexicalScope.EndLexicalPatternGroup != null)
							EnsureTokenDeclarationKeyMap(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalScope.EndLexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalScope.EndLexicalPatternGroup.TokenId,
								Key = lexicalScope.EndLexicalPatternGroup.TokenKey,
							});
					}
					foreach (var lexicalPatternGroup in lexicalState.LexicalPatternGroups) {
						if (lexicalPatternGroup != null)
							EnsureTokenDeclarationKeyMap(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalPatternGroup.TokenId,
								Key = lexicalPatternGroup.TokenKey,
							});
					}
				}
				
				var allIDs = new List<int>();
				foreach (var tokenDeclaration in tokenDeclarationsByKey.Values) {
					if (!allIDs.Contains(tokenDeclaration.Id.Value))
						allIDs.Add(tokenDeclaration.Id.Value);
				}
				allIDs.Sort();
				// Same rule as for states: the counter starts one past the largest explicit token
				// id, or at 1 when none exists.
				int startingTokenDeclarationId = (allIDs.Count > 0 ? allIDs[allIDs.Count - 1] + 1 : 1);
				
				// Generate ids for any token declarations that don't have them
				foreach (var lexicalState in lexicalStates) {
					if (lexicalState == null)
						continue;
					// A default token key shared by several states yields one declaration; a null
					// or empty key yields none.
					EnsureValidTokenDeclarationId(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
						ClassificationTypeKey = lexicalState.DefaultClassificationTypeKey,
						Id = lexicalState.DefaultTokenId,
						Key = lexicalState.DefaultTokenKey,
					}, ref startingTokenDeclarationId);
					foreach (var lexicalScope in lexicalState.LexicalScopes) {
						if (lexicalScope == null)
							continue;
						if (lexicalScope.StartLexicalPatternGroup != null)
							EnsureValidTokenDeclarationId(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalScope.StartLexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalScope.StartLexicalPatternGroup.TokenId,
								Key = lexicalScope.StartLexicalPatternGroup.TokenKey,
							}, ref startingTokenDeclarationId);
						if (lexicalScope.EndLexicalPatternGroup != null)
							EnsureValidTokenDeclarationId(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalScope.EndLexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalScope.EndLexicalPatternGroup.TokenId,
								Key = lexicalScope.EndLexicalPatternGroup.TokenKey,
							}, ref startingTokenDeclarationId);
					}
					foreach (var lexicalPatternGroup in lexicalState.LexicalPatternGroups) {
						if (lexicalPatternGroup != null)
							EnsureValidTokenDeclarationId(tokenDeclarationsByKey, new ProgrammaticTokenDeclaration() {
								ClassificationTypeKey = lexicalPatternGroup.ClassificationTypeKey,
								Id = lexicalPatternGroup.TokenId,
								Key = lexicalPatternGroup.TokenKey,
							}, ref startingTokenDeclarationId);
					}
				}
				
				// Ids assigned here live only in the returned declarations; the states and pattern
				// groups keep their own DefaultTokenId and TokenId values.
				return new List<TokenDeclarationBase>(tokenDeclarationsByKey.Values);
			}
		}

		/// <summary>
		/// Gets a collection of macros.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Collections.ObjectModel.ObservableCollection<DynamicLexicalMacro> LexicalMacros { get => this.lexicalMacros; }

		/// <summary>
		/// Gets a collection of lexical states.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Collections.ObjectModel.ObservableCollection<DynamicLexicalState> LexicalStates { get => this.lexicalStates; }

	}
}
