namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents a token reader for the <see cref="CSharpLanguage"/>.
	/// </summary>
	public class CSharpTokenReader : MergableTokenReader {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpTokenReader"/> class.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to use.</param>
		/// <param name="rootLexer">The root <see cref="IMergableLexer"/> for the underlying <see cref="ISyntaxLanguage"/>.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
		public CSharpTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader, rootLexer) {
		}

		/// <summary>
		/// Returns the next token from the source.
		/// </summary>
		/// <returns>The next <see cref="IToken"/> from the current position.</returns>
		protected override IToken GetNextToken() {
			IToken token = base.GetNextToken();

			// Skipping stops once the reader is at the end, so the token returned then may itself
			// carry one of the ids listed below.
			while (this.IsAtEnd == false) {
				switch (token.Id) {
					case 10000:
					case 10001:
					case 10015:
					case 10016:
					case 10017:
					case 10018:
					case 10019:
					case 10158:
					case 10159:
					case 10160:
					case 10161:
					case 10162:
					case 10163:
					case 10164:
					case 10165:
					case 10166:
					case 10167:
					case 10168:
					case 10169:
					case 10170:
						// A listed id is passed over by reading one more token, and the end check
						// runs again before that token's id is tested.
						token = base.GetNextToken();
						break;
					default:
						// Any id not listed is returned as it stands.
						return token;
				}
			}

			return token;
		}
	}
}
