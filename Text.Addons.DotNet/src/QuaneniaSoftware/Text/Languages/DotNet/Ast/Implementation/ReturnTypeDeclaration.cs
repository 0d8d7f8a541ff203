using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The return type of a member.
	/// </summary>
	public class ReturnTypeDeclaration : DotNetAstNodeBase {

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }
	}
}
