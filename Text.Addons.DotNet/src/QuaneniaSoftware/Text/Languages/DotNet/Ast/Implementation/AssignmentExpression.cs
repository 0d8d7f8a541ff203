using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An assignment.
	/// </summary>
	public class AssignmentExpression : Expression {

		/// <summary>Gets or sets the operator.</summary>
		public OperatorKind Operator { get; set; }

		/// <summary>Gets or sets the assigned expression.</summary>
		public Expression LeftExpression { get; set; }

		/// <summary>Gets or sets the value.</summary>
		public Expression RightExpression { get; set; }
	}
}
