using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An enumeration declaration.
	/// </summary>
	public class EnumerationDeclaration : TypeDeclaration {

		/// <summary>Gets or sets the body.</summary>
		public EnumerationBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeDeclarationKind.Enumeration"/>.</summary>
		public override TypeDeclarationKind Kind {
			get { return TypeDeclarationKind.Enumeration; }
		}
	}
}
