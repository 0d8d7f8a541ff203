using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>try</c> statement.
	/// </summary>
	public class TryStatement : Statement {

		private readonly List<CatchClause> catchClauses = new List<CatchClause>();

		/// <summary>Gets or sets the guarded block.</summary>
		public BlockStatement Block { get; set; }

		/// <summary>Gets the catch clauses.</summary>
		public IList<CatchClause> CatchClauses {
			get { return catchClauses; }
		}

		/// <summary>Gets or sets the <c>finally</c> block.</summary>
		public BlockStatement FinallyStatement { get; set; }
	}
}
