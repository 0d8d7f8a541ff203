using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A member of an enumeration.
	/// </summary>
	public class EnumerationMemberDeclaration : TypeMemberDeclaration {

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the value.</summary>
		public Expression Initializer { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.EnumerationMember"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.EnumerationMember; }
		}
	}
}
