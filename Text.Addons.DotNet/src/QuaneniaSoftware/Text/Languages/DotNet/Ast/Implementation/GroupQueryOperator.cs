using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>group ... by</c> clause of a query.
	/// </summary>
	public class GroupQueryOperator : DotNetAstNodeBase {

		/// <summary>Gets or sets the grouped value.</summary>
		public Expression Expression { get; set; }

		/// <summary>Gets or sets the key.</summary>
		public Expression KeyExpression { get; set; }
	}
}
