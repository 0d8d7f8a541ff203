using System;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A base class for parsers driven by an LL grammar.
	/// </summary>
	public abstract class LLParserBase : ParserBase, ILLParser {

		private readonly Grammar grammar;

		/// <summary>Initializes a new instance of the <see cref="LLParserBase"/> class; compiles the grammar if needed.</summary>
		/// <param name="grammar">The grammar.</param>
		protected LLParserBase(Grammar grammar) : base(grammar != null ? grammar.Key ?? string.Empty : string.Empty) {
			if (grammar == null)
				throw new ArgumentNullException("grammar");
			this.grammar = grammar;
			if (!grammar.IsCompiled)
				grammar.Compile();
		}

		/// <summary>Gets the grammar.</summary>
		public Grammar Grammar {
			get { return grammar; }
		}

		/// <summary>Creates the token reader the parser reads from.</summary>
		/// <param name="reader">The text reader.</param>
		/// <returns>The token reader.</returns>
		public abstract ITokenReader CreateTokenReader(ITextBufferReader reader);

		/// <summary>Parses the text of a request.</summary>
		/// <param name="request">The request.</param>
		/// <returns>The <see cref="ILLParseData"/> with the AST and the errors.</returns>
		public override IParseData Parse(IParseRequest request) {
			if (request == null)
				throw new ArgumentNullException("request");
			return this.Parse(this.CreateTokenReader(request.TextBufferReader), request.Snapshot);
		}

		/// <summary>Parses the tokens of a token reader.</summary>
		/// <param name="tokenReader">The token reader.</param>
		/// <param name="snapshot">The snapshot the tokens come from, or <see langword="null"/>.</param>
		/// <returns>The AST and the errors.</returns>
		public ILLParseData Parse(ITokenReader tokenReader, ITextSnapshot snapshot) {
			ParserState state = grammar.CompiledData.GetDebuggingData().GetParserInterpreter().Parse(this, tokenReader);
			return new LLParseData(state.AstNodeBuilder.RootNode, state.ParseErrors, snapshot);
		}
	}
}
