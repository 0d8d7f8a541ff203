using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>where</c> clause of a query.
	/// </summary>
	public class WhereQueryOperator : DotNetAstNodeBase {

		/// <summary>Gets or sets the condition.</summary>
		public Expression Expression { get; set; }
	}
}
