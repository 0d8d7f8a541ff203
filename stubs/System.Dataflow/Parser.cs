// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Collections.Generic;

namespace System.Dataflow {

	/// <summary>
	/// A table-driven parser: a <see cref="Lexer"/> with its token table, and a state table that says which
	/// tokens each state accepts. Parsing builds a graph through the <see cref="GraphBuilder"/>: one node per token,
	/// labelled with the token's name, grouped under a node per completed production, all in one root sequence.
	/// </summary>
	public class Parser {

		private Lexer lexer;
		private ParserStateEntry[] stateTable;

		/// <summary>
		/// Initializes a new instance of the <see cref="Parser"/> class.
		/// </summary>
		/// <param name="lexer">The lexer.</param>
		/// <param name="stateTable">The state table, indexed by state id.</param>
		public Parser(Lexer lexer, params ParserStateEntry[] stateTable) {
			this.lexer = lexer;
			this.stateTable = stateTable;
			for (int stateId = 0; stateId < stateTable.Length; stateId++)
				stateTable[stateId].Complete(stateId, lexer.InitialStateId, lexer.Tokens);
		}

		/// <summary>
		/// Gets or sets the graph builder that <see cref="Parse"/> builds with.
		/// </summary>
		public IGraphBuilder GraphBuilder { get; set; }

		/// <summary>
		/// Gets the lexer.
		/// </summary>
		public Lexer Lexer {
			get { return this.lexer; }
		}

		/// <summary>
		/// Gets the state table, indexed by state id.
		/// </summary>
		public ParserStateEntry[] StateTable {
			get { return this.stateTable; }
		}

		/// <summary>
		/// Gets the number of tokens in the token table.
		/// </summary>
		public int TokenCount {
			get { return this.lexer.Tokens.Count; }
		}

		/// <summary>
		/// Returns the information graphs of the token with the specified tag.
		/// </summary>
		public object[] GetTokenInfo(int tag) {
			return this.lexer.Tokens[tag].Info;
		}

		/// <summary>
		/// Reads the tokens of a stream from its position on, starting in the specified parser state.
		/// Each item is a list with one token. Text that no token matches gives a token with tag <c>-1</c> and an
		/// error; the end of the text gives an empty token with tag <c>-1</c> that is a partial prefix error.
		/// </summary>
		/// <param name="stream">The stream to read.</param>
		/// <param name="reporter">The reporter of errors.</param>
		/// <param name="startState">The parser state to start in.</param>
		/// <param name="start">The point of the stream's position in the whole text, or <see cref="SourcePoint.MinValue"/> to count from the start of the text.</param>
		/// <param name="includeTrivia">Whether trivia tokens are returned.</param>
		public IEnumerator<List<ParseToken>> GetTokens(ITextStream stream, ErrorReporter reporter, int startState, SourcePoint start, bool includeTrivia) {
			string text = (stream.ReadFromTo(stream.Position, stream.Length) ?? String.Empty);
			stream.Position = stream.Length;
			SourcePoint point = (start.IsValid ? start : new SourcePoint(0, 1, 1));
			int state = startState;
			int index = 0;
			while (index < text.Length) {
				int tag;
				int length = this.lexer.Match(text, index, this.stateTable[state], out tag);
				if (length == 0) {
					// No token matches: report the character and go on after it
					SourcePoint next = point.Advance(text[index]);
					ParseToken errorToken = new ParseToken(-1, text.Substring(index, 1), false, new SourceSpan(point, next));
					reporter.Report(new ErrorInformation(ErrorLevel.Error, "Unexpected character '{0}'.", errorToken, errorToken.Text));
					yield return new List<ParseToken> { errorToken };
					point = next;
					index++;
					continue;
				}

				SourcePoint end = point;
				for (int i = index; i < index + length; i++)
					end = end.Advance(text[i]);
				ParseToken token = new ParseToken(tag, text.Substring(index, length), false, new SourceSpan(point, end));
				state = this.stateTable[state].TokenGotos[tag].TargetState;
				if (includeTrivia || !this.lexer.Tokens[tag].IsTrivia)
					yield return new List<ParseToken> { token };
				point = end;
				index += length;
			}
			yield return new List<ParseToken> { new ParseToken(-1, String.Empty, true, new SourceSpan(point, point)) };
		}

		/// <summary>
		/// Parses a stream and returns the root of the graph built. A token that the state does not accept is
		/// reported and dropped, and parsing resumes in the initial state; errors that follow are not reported
		/// until a token is accepted again.
		/// </summary>
		/// <param name="stream">The stream to parse.</param>
		/// <param name="reporter">The reporter of errors.</param>
		/// <returns>The root sequence of the graph.</returns>
		public object Parse(ITextStream stream, ErrorReporter reporter) {
			IGraphBuilder builder = (this.GraphBuilder ?? new GraphBuilder());
			List<object> items = new List<object>();
			List<object> pending = new List<object>();
			int state = this.lexer.InitialStateId;
			bool recovering = false;
			IEnumerator<List<ParseToken>> tokens = this.GetTokens(stream, reporter, state, SourcePoint.MinValue, false);
			while (tokens.MoveNext()) {
				ParseToken token = tokens.Current[0];
				if (token.Tag < 0) {
					if (token.IsPartialPrefixError && (state != this.lexer.InitialStateId) && !recovering)
						reporter.Report(new ErrorInformation(ErrorLevel.Error, "Unexpected end of text.", token));
					continue;
				}

				ParserGoto move = this.stateTable[state].TokenGotos[token.Tag];
				state = move.TargetState;
				if (move.IsError) {
					if (!recovering)
						reporter.Report(new ErrorInformation(ErrorLevel.Error, "Unexpected '{0}'.", token, token.Text));
					recovering = true;
					items.AddRange(pending);
					pending.Clear();
					continue;
				}

				recovering = false;
				pending.Add(builder.DefineNode(new Identifier(this.lexer.Tokens[token.Tag].Name), token.Text));
				if (move.Production != null) {
					items.Add(builder.DefineNode(new Identifier(move.Production), pending.ToArray()));
					pending.Clear();
				}
			}
			items.AddRange(pending);
			return builder.DefineNode(null, items.ToArray());
		}

	}

}
