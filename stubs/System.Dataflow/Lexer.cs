// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// The lexer of a <see cref="Parser"/>: a token table and the parser state that reading starts in.
	/// </summary>
	public class Lexer {

		private List<TokenDefinition> tokens;

		/// <summary>
		/// Initializes a new instance of the <see cref="Lexer"/> class.
		/// </summary>
		/// <param name="initialStateId">The parser state that reading starts in.</param>
		/// <param name="tokens">The token table; a token's index in it is its tag.</param>
		public Lexer(int initialStateId, params TokenDefinition[] tokens) {
			this.InitialStateId = initialStateId;
			this.tokens = new List<TokenDefinition>(tokens);
		}

		/// <summary>
		/// Gets the parser state that reading starts in.
		/// </summary>
		public int InitialStateId { get; private set; }

		internal IList<TokenDefinition> Tokens {
			get { return this.tokens; }
		}

		/// <summary>
		/// Returns the length of the longest token that matches at the index, preferring the tokens that the state
		/// accepts over the others; the tag of that token is returned in <paramref name="tag"/>.
		/// </summary>
		internal int Match(string text, int index, ParserStateEntry state, out int tag) {
			int length = this.Match(text, index, state, true, out tag);
			if (length == 0)
				length = this.Match(text, index, state, false, out tag);
			return length;
		}

		private int Match(string text, int index, ParserStateEntry state, bool acceptedOnly, out int tag) {
			tag = -1;
			int length = 0;
			for (int i = 0; i < this.tokens.Count; i++) {
				if (acceptedOnly && state.TokenGotos[i].IsError)
					continue;
				System.Text.RegularExpressions.Match match = this.tokens[i].Regex.Match(text, index);
				if (match.Success && (match.Length > length)) {
					tag = i;
					length = match.Length;
				}
			}
			return length;
		}

	}

}
