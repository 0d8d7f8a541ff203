using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A namespace declaration.
	/// </summary>
	public class NamespaceDeclaration : DotNetAstNodeBase {

		/// <summary>Gets or sets the name.</summary>
		public QualifiedName Name { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public NamespaceBody Body { get; set; }
	}
}
