using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A block of statements.
	/// </summary>
	public class BlockStatement : Statement {

		private readonly List<Statement> statements = new List<Statement>();

		/// <summary>Gets the statements.</summary>
		public IList<Statement> Statements {
			get { return statements; }
		}
	}
}
