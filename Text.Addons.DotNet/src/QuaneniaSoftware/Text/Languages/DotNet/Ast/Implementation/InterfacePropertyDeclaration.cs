using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A property or indexer of an interface.
	/// </summary>
	public class InterfacePropertyDeclaration : TypeMemberDeclaration {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();
		private readonly List<InterfaceAccessorDeclaration> accessors = new List<InterfaceAccessorDeclaration>();

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public ReturnTypeDeclaration Type { get; set; }

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets the accessors.</summary>
		public IList<InterfaceAccessorDeclaration> Accessors {
			get { return accessors; }
		}

		/// <summary>Gets whether there are accessors.</summary>
		public bool HasAccessors {
			get { return accessors.Count > 0; }
		}

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.InterfaceProperty"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.InterfaceProperty; }
		}
	}
}
