using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An expression used as a statement.
	/// </summary>
	public class ExpressionStatement : Statement {

		/// <summary>Gets or sets the expression.</summary>
		public Expression Expression { get; set; }
	}
}
