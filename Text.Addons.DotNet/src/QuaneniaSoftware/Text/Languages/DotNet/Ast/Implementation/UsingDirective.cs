using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A using or imports directive.
	/// </summary>
	public class UsingDirective : DotNetAstNodeBase {

		/// <summary>Gets or sets the alias.</summary>
		public SimpleName Alias { get; set; }

		/// <summary>Gets or sets the namespace or type.</summary>
		public QualifiedName Name { get; set; }
	}
}
