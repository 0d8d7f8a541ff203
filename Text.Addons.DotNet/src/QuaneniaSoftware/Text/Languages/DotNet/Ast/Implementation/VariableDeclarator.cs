using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A declared variable, field or event: a name, its type and initializer.
	/// </summary>
	public class VariableDeclarator : DotNetAstNodeBase {

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }

		/// <summary>Gets or sets the initial value.</summary>
		public Expression Initializer { get; set; }
	}
}
