using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A base class for type declarations.
	/// </summary>
	public abstract class TypeDeclaration : DotNetAstNodeBase {

		private readonly List<AttributeSection> attributeSections = new List<AttributeSection>();
		private readonly List<TypeParameter> typeParameters = new List<TypeParameter>();
		private readonly List<QualifiedName> baseTypes = new List<QualifiedName>();

		/// <summary>Gets or sets the modifiers.</summary>
		public Modifiers Modifiers { get; set; }

		/// <summary>Gets the attribute sections.</summary>
		public IList<AttributeSection> AttributeSections {
			get { return attributeSections; }
		}

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets the type parameters.</summary>
		public IList<TypeParameter> TypeParameters {
			get { return typeParameters; }
		}

		/// <summary>Gets the base types.</summary>
		public IList<QualifiedName> BaseTypes {
			get { return baseTypes; }
		}

		/// <summary>Gets the kind of the type.</summary>
		public abstract TypeDeclarationKind Kind { get; }
	}
}
