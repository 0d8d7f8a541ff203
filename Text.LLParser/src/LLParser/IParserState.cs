using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Provides the state of a running LL parse to grammar callbacks.
	/// </summary>
	public interface IParserState {

		/// <summary>Gets the builder that collects the AST node matches.</summary>
		IAstNodeBuilder AstNodeBuilder { get; }

		/// <summary>Gets the parser that runs the parse.</summary>
		ILLParser Parser { get; }

		/// <summary>Gets the errors reported so far.</summary>
		IEnumerable<IParseError> ParseErrors { get; }

		/// <summary>Gets the token reader.</summary>
		ITokenReader TokenReader { get; }

		/// <summary>Reports a parse error.</summary>
		/// <param name="error">The error.</param>
		void ReportError(IParseError error);

		/// <summary>Reports a parse error at the range of a token.</summary>
		/// <param name="level">The error level.</param>
		/// <param name="description">The description.</param>
		/// <param name="token">The token; when <see langword="null"/> the current offset is used.</param>
		void ReportError(ParseErrorLevel level, string description, IToken token);
	}
}
