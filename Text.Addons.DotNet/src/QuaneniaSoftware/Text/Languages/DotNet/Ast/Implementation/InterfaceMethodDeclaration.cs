using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A method of an interface.
	/// </summary>
	public class InterfaceMethodDeclaration : TypeMemberDeclaration {

		private readonly List<TypeParameter> typeParameters = new List<TypeParameter>();
		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the return type.</summary>
		public ReturnTypeDeclaration ReturnType { get; set; }

		/// <summary>Gets the type parameters.</summary>
		public IList<TypeParameter> TypeParameters {
			get { return typeParameters; }
		}

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.InterfaceMethod"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.InterfaceMethod; }
		}
	}
}
