using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// The state of one parse, handed to grammar callbacks.
	/// </summary>
	internal class ParserState : IParserState {

		private readonly AstBuilder builder;
		private readonly ParseContext context = new ParseContext();
		private readonly List<IParseError> errors = new List<IParseError>();

		public ParserState(ParserInterpreter interpreter, ILLParser parser, ITokenReader tokenReader) {
			this.Interpreter = interpreter;
			this.Parser = parser;
			this.TokenReader = tokenReader;
			this.builder = new AstBuilder(tokenReader.Offset);
			context.SetCanRecover(true);
			context.SetCanResume(true);
		}

		/// <summary>Gets the builder that collects the AST node matches.</summary>
		public IAstNodeBuilder AstNodeBuilder {
			get { return builder; }
		}

		/// <summary>Gets the builder.</summary>
		public AstBuilder Builder {
			get { return builder; }
		}

		/// <summary>Gets the recovery state.</summary>
		public ParseContext Context {
			get { return context; }
		}

		/// <summary>Gets the interpreter that runs the parse.</summary>
		public ParserInterpreter Interpreter { get; private set; }

		/// <summary>Gets the parser that runs the parse.</summary>
		public ILLParser Parser { get; private set; }

		/// <summary>Gets the errors reported so far.</summary>
		public IEnumerable<IParseError> ParseErrors {
			get { return errors.AsReadOnly(); }
		}

		/// <summary>Gets the token reader.</summary>
		public ITokenReader TokenReader { get; private set; }

		/// <summary>Reports a parse error.</summary>
		/// <param name="error">The error.</param>
		public void ReportError(IParseError error) {
			if (error == null)
				throw new ArgumentNullException("error");
			errors.Add(error);
		}

		/// <summary>Reports a parse error at the range of a token, or at the current offset.</summary>
		/// <param name="level">The error level.</param>
		/// <param name="description">The description.</param>
		/// <param name="token">The token, or <see langword="null"/>.</param>
		public void ReportError(ParseErrorLevel level, string description, IToken token) {
			TextPositionRange range;
			if (token != null)
				range = token.PositionRange;
			else {
				TextPosition position = this.TokenReader.OffsetToPosition(this.TokenReader.Offset);
				range = new TextPositionRange(position, position);
			}
			this.ReportError(new ParseError(level, description, range));
		}
	}
}
