using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A unary operation.
	/// </summary>
	public class UnaryOperatorExpression : Expression {

		/// <summary>Gets or sets the operator.</summary>
		public OperatorKind Operator { get; set; }

		/// <summary>Gets or sets the operand.</summary>
		public Expression Expression { get; set; }
	}
}
