using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A binary operation.
	/// </summary>
	public class BinaryOperatorExpression : Expression {

		/// <summary>Gets or sets the operator.</summary>
		public OperatorKind Operator { get; set; }

		/// <summary>Gets or sets the left operand.</summary>
		public Expression LeftExpression { get; set; }

		/// <summary>Gets or sets the right operand.</summary>
		public Expression RightExpression { get; set; }
	}
}
