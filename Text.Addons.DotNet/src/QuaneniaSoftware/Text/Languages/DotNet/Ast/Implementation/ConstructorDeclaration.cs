using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A constructor or destructor declaration.
	/// </summary>
	public class ConstructorDeclaration : TypeMemberDeclaration {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();

		/// <summary>Gets or sets whether it is a destructor.</summary>
		public bool IsDestructor { get; set; }

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets or sets the <c>base</c> or <c>this</c> call.</summary>
		public InvocationExpression Initializer { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public ConstructorBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Constructor"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Constructor; }
		}
	}
}
