using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>from</c> clause of a query.
	/// </summary>
	public class FromQueryOperator : DotNetAstNodeBase {

		/// <summary>Gets or sets the range variable type.</summary>
		public QualifiedName Type { get; set; }

		/// <summary>Gets or sets the range variable.</summary>
		public SimpleName VariableName { get; set; }

		/// <summary>Gets or sets the source.</summary>
		public Expression Expression { get; set; }
	}
}
