using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>catch</c> clause.
	/// </summary>
	public class CatchClause : DotNetAstNodeBase {

		/// <summary>Gets or sets the exception type.</summary>
		public QualifiedName Type { get; set; }

		/// <summary>Gets or sets the exception variable.</summary>
		public SimpleName VariableName { get; set; }

		/// <summary>Gets or sets the block.</summary>
		public BlockStatement Statement { get; set; }
	}
}
