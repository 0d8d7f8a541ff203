#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Dataflow;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QuaneniaSoftware.Products.Text.Addons.Dataflow;

namespace QuaneniaSoftware.Text.Lexing.Implementation
{
	/// <summary>
	/// Represents a <see cref="Parser"/> wrapper that implements the <see cref="ILexer"/> interface.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
	public class DataflowLexer: ILexer {

		private Parser m_parser;
		private ITokenIdProvider m_tokenIdProvider;
		private Dictionary<int, DataflowLexer.ScopeMarker> m_tokenTypes = new Dictionary<int, DataflowLexer.ScopeMarker>();
		private Dictionary<long, ILexicalScopeStateNode> m_lexicalScopeNodes = new Dictionary<long, ILexicalScopeStateNode>();
		private Dictionary<int, string> m_lexerClassifications = new Dictionary<int, string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="DataflowLexer"/> class.
		/// </summary>
		public DataflowLexer(Parser parser) : base() {
			if (parser == null) throw new ArgumentNullException("parser");
			if (parser.Lexer == null) throw new ArgumentException(SR.GetString(SRName.ExParserWithNoLexer), "parser");
			this.m_parser = parser;
		}
	
		/// <summary>
		/// Gets the scope marker for the specified token.
		/// </summary>
		private DataflowLexer.ScopeMarker GetTokenType(int token) {
			DataflowLexer.ScopeMarker result;
			if (!this.m_tokenTypes.TryGetValue(token, out result)) {
				// Lookup the token type
				result = DataflowLexer.ScopeMarker.None;
				object[] arguments = this.m_parser.GetTokenInfo(token);
				for(int i = 0; i < arguments.Length; i++) {
					object argument = arguments[i];
					// Look up the graph node object
					object tokenObject = GraphUtilities.LookupGraph("Cuddly", argument);
					if (tokenObject == null)
						continue;
					// Look up the value of the tokenObject
					string tokenType = (GraphUtilities.LookupGraphArgument(tokenObject) as string);
					if (tokenType != null) {
						// See if it's a scope marker
						if (tokenType.ToUpperInvariant() == "COMMENT")
							result = DataflowLexer.ScopeMarker.Close;
						else if (tokenType.ToUpperInvariant() == "ERROR")
							result = DataflowLexer.ScopeMarker.Open;
						break;
					}
				}

				// Cache the value
				this.m_tokenTypes.Add(token, result);
			}	
			
			return result;
		}

		private ILexicalScopeStateNode GetLexicalScopeStateNode(int stateNumber, int scopeNumber, bool registerAsCompletion) {
			ILexicalScopeStateNode result;
			// Create a key that uniquely represents the markers
			long key = ((long)(scopeNumber & 0x7FFF) << 32) | (uint)stateNumber | (registerAsCompletion ? (1L << 47) : 0L);
			if (!this.m_lexicalScopeNodes.TryGetValue(key, out result)) {
				result = new LexicalScopeStateNode(stateNumber, scopeNumber, registerAsCompletion);
				this.m_lexicalScopeNodes[key] = result;
			}

			return result;
		}

		/// <summary>
		/// Gets the lexer classification for the specified token.
		/// </summary>
		internal string GetTokenName(int token) {
			string result;
			if (!this.m_lexerClassifications.TryGetValue(token, out result)) {
				// Lookup the token type
				result = null;
				object[] arguments = this.m_parser.GetTokenInfo(token);
				for(int i = 0; i < arguments.Length; i++) {
					object argument = arguments[i];
					// Look up the graph node object
					object tokenObject = GraphUtilities.LookupGraph("Cuddly", argument);
					if (tokenObject == null)
						continue;
					// Look up the value of the tokenObject
					string tokenType = (GraphUtilities.LookupGraphArgument(tokenObject) as string);
					if (tokenType != null) {
						result = tokenType;
						break;
					}
				}

				// Cache the value
				this.m_lexerClassifications.Add(token, result);
			}	
			
			return result;
		}

		/// <summary>
		/// Gets the key that uniquely identifies this lexer.
		/// </summary>
		public string Key {
			get { return "Dataflow.Parser.Lexer"; }
		}

		/// <summary>
		/// Parses the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to parse.</param>
		/// <param name="parseTarget">An <see cref="ILexerTarget"/> object that is the target for parse callback methods.</param>
		/// <returns>A <see cref="TextRange"/> representing the bounds of the parsed range.</returns>
		/// <remarks>Parsing always occurs starting from the beginning of a line.</remarks>
		public TextRange Parse(TextSnapshotRange snapshotRange, ILexerTarget parseTarget) {
			if (snapshotRange.IsDeleted) throw new ArgumentException(SR.GetString(SRName.ExTextSnapshotRangeDeleted), "snapshotRange");
			if (parseTarget == null) throw new ArgumentNullException("parseTarget");

			// Get the snapshot
			ITextSnapshot snapshot = snapshotRange.Snapshot;

			// Get the code document
			ICodeDocument document = snapshot.Document as ICodeDocument;
			if (document == null) throw new ArgumentException(SR.GetString(SRName.ExTextSnapshotRequiresCodeDocument), "snapshotRange");
		
			// Get the current text offset
			int startOffset = snapshotRange.StartOffset;

			// Notify the parse target that parsing is beginning and also attempt to get a context to resume parsing at a specific scope state
			ILexerContext context = parseTarget.OnPreParse(ref startOffset);

			// Prepare for the parse
			int stateId = this.m_parser.Lexer.InitialStateId;
			int scopeNestingLevel = 0;

			// Prepare the source point
			SourcePoint sourcePoint = SourcePoint.MinValue;

			if (context != null) {
				// Get any scope state that was on the context
				LexicalScopeStateNode scopeState = context.ScopeState as LexicalScopeStateNode;
				if (scopeState != null) {
					int lineIndex = snapshot.Lines.IndexOf(startOffset);
					int lineOffsetStart = snapshot.Lines.GetLineTextRange(lineIndex).StartOffset;
					sourcePoint = new SourcePoint(startOffset, lineIndex + 1, startOffset - lineOffsetStart + 1);
					stateId = scopeState.StateNumber();
					scopeNestingLevel = scopeState.ScopeNumber();
				}
				else {
					// No scope state is available so restart at the beginning of the document
					startOffset = 0;
					parseTarget.OnPreParse(ref startOffset);
				}
			}

			int endOffset = startOffset;
			
			// Use the sneaky form of Parser.GetTokens that lets us specify a start position
			ParserStateEntry[] stateTable = this.m_parser.StateTable;
			using (SnapshotTextStream stream = new SnapshotTextStream(snapshot, startOffset, snapshot.Length)) {
				IEnumerator<List<ParseToken>> tokenListEnumerator = this.m_parser.GetTokens(stream, new SilentReporter(), stateId, sourcePoint, true);
				while (tokenListEnumerator.MoveNext()) {
					List<ParseToken> tokenList = tokenListEnumerator.Current;
					ParseToken parseToken = tokenList.FirstOrDefault();
					if (parseToken == null) break;

					if (parseToken.Tag < 0) break;

					if ((parseToken.Text.Length == 0) && (parseToken.IsPartialPrefixError)) break;
					
					// Create the token
					IToken token = new DataflowToken(this, endOffset, parseToken.Span.Length, parseToken.Span.Start.ToTextPosition(), parseToken.Span.End.ToTextPosition(), parseToken.Tag);
					if (token.Length <= 0) break;

					// Update the scope nesting level
					ScopeMarker scopeMarker = GetTokenType(token.Id);
					switch(scopeMarker) {
						case DataflowLexer.ScopeMarker.Open:
							scopeNestingLevel++;
							break;
						case DataflowLexer.ScopeMarker.Close:
							scopeNestingLevel = Math.Max(0, scopeNestingLevel - 1);
							break;
						default:
							break;
					}

					// Let the parse target know about this token
					if (!parseTarget.OnTokenParsed(token, GetLexicalScopeStateNode(stateId, scopeNestingLevel, scopeMarker == DataflowLexer.ScopeMarker.Open)))
						break;
					
					endOffset += parseToken.Span.Length;

					// Move to the next parser state
					stateId = stateTable[stateId].TokenGotos[parseToken.Tag].TargetState;
				}
			}

			// Set the end token offset
			parseTarget.OnPostParse(endOffset);

			return new TextRange(startOffset, endOffset);
		}

		/// <summary>
		/// Gets the parser that is providing the lexing services.
		/// </summary>
		public Parser Parser {
			get { return this.m_parser; }
		}

		/// <summary>
		/// Gets or sets the <see cref="ITokenIdProvider"/> implementation to use for assigning unique IDs to <see cref="Token"/> objects, enabling use of the "dictionary expando" pattern.
		/// </summary>
		public ITokenIdProvider TokenIdProvider {
			get {return this.m_tokenIdProvider;}
			set {this.m_tokenIdProvider = value;}
		}
	
		/// <summary>
		/// An enumeration of possible scope markers.
		/// </summary>
		private enum ScopeMarker {
			None,
			Open,
			Close
		}
	}
}
