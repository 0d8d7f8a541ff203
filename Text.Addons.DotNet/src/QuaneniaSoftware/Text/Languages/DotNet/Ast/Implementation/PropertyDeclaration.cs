using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A property or indexer declaration.
	/// </summary>
	public class PropertyDeclaration : TypeMemberDeclaration, INamedTypeMember {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();
		private readonly List<QualifiedName> implements = new List<QualifiedName>();

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public ReturnTypeDeclaration Type { get; set; }

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets the implements.</summary>
		public IList<QualifiedName> Implements {
			get { return implements; }
		}

		/// <summary>Gets or sets the accessors.</summary>
		public PropertyBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Property"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Property; }
		}
	}
}
