using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An expression in parentheses.
	/// </summary>
	public class ParenthesizedExpression : Expression {

		/// <summary>Gets or sets the inner expression.</summary>
		public Expression Expression { get; set; }
	}
}
