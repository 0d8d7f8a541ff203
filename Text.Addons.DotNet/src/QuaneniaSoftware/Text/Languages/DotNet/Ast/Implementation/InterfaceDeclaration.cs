using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An interface declaration.
	/// </summary>
	public class InterfaceDeclaration : TypeDeclaration {

		/// <summary>Gets or sets the body.</summary>
		public InterfaceBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeDeclarationKind.Interface"/>.</summary>
		public override TypeDeclarationKind Kind {
			get { return TypeDeclarationKind.Interface; }
		}
	}
}
