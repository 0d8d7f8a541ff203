using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A method declaration.
	/// </summary>
	public class MethodDeclaration : TypeMemberDeclaration, INamedTypeMember {

		private readonly List<TypeParameter> typeParameters = new List<TypeParameter>();
		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();
		private readonly List<QualifiedName> implements = new List<QualifiedName>();
		private readonly List<QualifiedName> handles = new List<QualifiedName>();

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

		/// <summary>Gets the implements.</summary>
		public IList<QualifiedName> Implements {
			get { return implements; }
		}

		/// <summary>Gets the handles.</summary>
		public IList<QualifiedName> Handles {
			get { return handles; }
		}

		/// <summary>Gets or sets the body.</summary>
		public MethodBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Method"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Method; }
		}
	}
}
