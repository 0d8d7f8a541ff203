using QuaneniaSoftware.Text.LanguageSerialization;

namespace QuaneniaSoftware.Text.LanguageGeneration {

	public static partial class LanguageGenerator {

		/// <summary>
		/// Matches the effective lexical states against the lexical state being generated.
		/// </summary>
		private sealed class LexicalStateScope {

			public TokenCollectionState Owner;

			public DynamicLexicalState State;

			public bool MatchesStateKey(LexicalStateBase lexicalState) =>
				lexicalState.Key == this.State.Key;
		}

		/// <summary>
		/// Matches the token declarations against the default token of the lexical state being generated.
		/// </summary>
		private sealed class DefaultTokenScope {

			public TokenCollectionState Owner;

			public DynamicLexicalState State;

			public bool MatchesDefaultTokenKey(TokenDeclarationBase token) =>
				token.Key == this.State.DefaultTokenKey;
		}
	}
}
