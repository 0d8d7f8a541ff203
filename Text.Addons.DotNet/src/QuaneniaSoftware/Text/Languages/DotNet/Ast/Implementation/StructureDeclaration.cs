using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A structure declaration.
	/// </summary>
	public class StructureDeclaration : TypeDeclaration {

		/// <summary>Gets or sets the body.</summary>
		public StructureBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeDeclarationKind.Structure"/>.</summary>
		public override TypeDeclarationKind Kind {
			get { return TypeDeclarationKind.Structure; }
		}
	}
}
