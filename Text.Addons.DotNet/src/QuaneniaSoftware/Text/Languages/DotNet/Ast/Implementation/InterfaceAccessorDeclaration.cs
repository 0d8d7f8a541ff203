using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An accessor of an interface property.
	/// </summary>
	public class InterfaceAccessorDeclaration : DotNetAstNodeBase {

		/// <summary>Gets or sets the kind.</summary>
		public AccessorKind Kind { get; set; }
	}
}
