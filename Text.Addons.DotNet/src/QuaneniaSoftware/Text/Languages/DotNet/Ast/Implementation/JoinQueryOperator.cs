using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A join clause of a query.
	/// </summary>
	public class JoinQueryOperator : DotNetAstNodeBase {

		/// <summary>Gets or sets the left key.</summary>
		public Expression LeftKeyExpression { get; set; }

		/// <summary>Gets or sets the right key.</summary>
		public Expression RightKeyExpression { get; set; }
	}
}
