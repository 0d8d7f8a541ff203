using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An event of an interface.
	/// </summary>
	public class InterfaceEventDeclaration : TypeMemberDeclaration {

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the delegate type.</summary>
		public QualifiedName DelegateType { get; set; }

		/// <summary>Gets or sets the delegate declared with the event.</summary>
		public DelegateDeclaration DelegateDeclaration { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.InterfaceEvent"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.InterfaceEvent; }
		}
	}
}
