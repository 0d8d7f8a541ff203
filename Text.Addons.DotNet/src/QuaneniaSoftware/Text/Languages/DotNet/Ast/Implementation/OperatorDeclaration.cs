using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An operator declaration.
	/// </summary>
	public class OperatorDeclaration : TypeMemberDeclaration {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();

		/// <summary>Gets or sets the operator.</summary>
		public OperatorKind Operator { get; set; }

		/// <summary>Gets or sets the return type.</summary>
		public ReturnTypeDeclaration ReturnType { get; set; }

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets or sets the body.</summary>
		public OperatorBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Operator"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Operator; }
		}
	}
}
