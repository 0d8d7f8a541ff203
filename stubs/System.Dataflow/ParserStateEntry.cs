// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// A state of a parser's state table: the tokens it accepts and where each leads.
	/// </summary>
	public class ParserStateEntry {

		private ParserGoto[] gotos;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParserStateEntry"/> class.
		/// </summary>
		/// <param name="gotos">The moves on the tokens that the state accepts.</param>
		public ParserStateEntry(params ParserGoto[] gotos) {
			this.gotos = gotos;
		}

		/// <summary>
		/// Gets the moves of the state, indexed by token tag. A token the state does not accept has an error move
		/// back to the parser's initial state; trivia stays in the state.
		/// </summary>
		public ParserGoto[] TokenGotos { get; private set; }

		/// <summary>
		/// Fills <see cref="TokenGotos"/> for a token table.
		/// </summary>
		internal void Complete(int stateId, int initialStateId, IList<TokenDefinition> tokens) {
			this.TokenGotos = new ParserGoto[tokens.Count];
			foreach (ParserGoto move in this.gotos)
				this.TokenGotos[move.Tag] = move;
			for (int tag = 0; tag < tokens.Count; tag++) {
				if (this.TokenGotos[tag] != null)
					continue;
				if (tokens[tag].IsTrivia)
					this.TokenGotos[tag] = new ParserGoto(tag, stateId);
				else
					this.TokenGotos[tag] = new ParserGoto(tag, initialStateId) { IsError = true };
			}
		}

	}

}
