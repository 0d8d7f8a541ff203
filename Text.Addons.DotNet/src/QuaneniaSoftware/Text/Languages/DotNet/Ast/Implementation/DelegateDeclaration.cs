using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A delegate declaration.
	/// </summary>
	public class DelegateDeclaration : TypeDeclaration {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();

		/// <summary>Gets or sets the return type.</summary>
		public ReturnTypeDeclaration ReturnType { get; set; }

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets the kind: <see cref="TypeDeclarationKind.Delegate"/>.</summary>
		public override TypeDeclarationKind Kind {
			get { return TypeDeclarationKind.Delegate; }
		}
	}
}
