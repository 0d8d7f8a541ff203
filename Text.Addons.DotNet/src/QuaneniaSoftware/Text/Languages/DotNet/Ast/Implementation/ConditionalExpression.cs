using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A conditional operation.
	/// </summary>
	public class ConditionalExpression : Expression {

		/// <summary>Gets or sets the condition.</summary>
		public Expression ConditionExpression { get; set; }

		/// <summary>Gets or sets the value when the condition is true.</summary>
		public Expression TrueExpression { get; set; }

		/// <summary>Gets or sets the value when the condition is false.</summary>
		public Expression FalseExpression { get; set; }
	}
}
