using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An <c>if</c> statement.
	/// </summary>
	public class IfStatement : Statement {

		/// <summary>Gets or sets the condition.</summary>
		public Expression ConditionExpression { get; set; }

		/// <summary>Gets or sets the statement run when the condition is true.</summary>
		public Statement TrueStatement { get; set; }

		/// <summary>Gets or sets the <c>else</c> statement.</summary>
		public Statement FalseStatement { get; set; }
	}
}
