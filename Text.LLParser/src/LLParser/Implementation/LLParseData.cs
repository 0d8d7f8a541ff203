using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Holds the result of an LL parse.
	/// </summary>
	public class LLParseData : ILLParseData {

		private readonly List<IParseError> errors;

		/// <summary>Initializes a new instance of the <see cref="LLParseData"/> class.</summary>
		/// <param name="ast">The root node of the AST, or <see langword="null"/>.</param>
		/// <param name="errors">The errors.</param>
		/// <param name="snapshot">The snapshot that was parsed, or <see langword="null"/>.</param>
		public LLParseData(IAstNode ast, IEnumerable<IParseError> errors, ITextSnapshot snapshot) {
			this.Ast = ast;
			this.errors = new List<IParseError>(errors ?? new IParseError[0]);
			this.Snapshot = snapshot;
		}

		/// <summary>Gets the root node of the AST, or <see langword="null"/>.</summary>
		public IAstNode Ast { get; private set; }

		/// <summary>Gets the errors.</summary>
		public IEnumerable<IParseError> Errors {
			get { return errors.AsReadOnly(); }
		}

		/// <summary>Gets the snapshot that was parsed, or <see langword="null"/>.</summary>
		public ITextSnapshot Snapshot { get; private set; }
	}
}
