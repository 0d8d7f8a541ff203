using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>select</c> clause of a query.
	/// </summary>
	public class SelectQueryOperator : DotNetAstNodeBase {

		/// <summary>Gets or sets the selected value.</summary>
		public Expression Expression { get; set; }
	}
}
