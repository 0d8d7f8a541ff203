using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A class declaration.
	/// </summary>
	public class ClassDeclaration : TypeDeclaration {

		/// <summary>Gets or sets the body.</summary>
		public ClassBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeDeclarationKind.Class"/>.</summary>
		public override TypeDeclarationKind Kind {
			get { return TypeDeclarationKind.Class; }
		}
	}
}
