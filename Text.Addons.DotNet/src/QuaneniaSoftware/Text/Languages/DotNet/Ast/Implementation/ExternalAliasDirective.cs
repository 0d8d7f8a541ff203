using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An <c>extern alias</c> directive.
	/// </summary>
	public class ExternalAliasDirective : DotNetAstNodeBase {

		/// <summary>Gets or sets the alias.</summary>
		public SimpleName Name { get; set; }
	}
}
