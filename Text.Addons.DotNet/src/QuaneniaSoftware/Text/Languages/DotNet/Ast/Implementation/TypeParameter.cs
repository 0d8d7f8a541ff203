using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A type parameter with its constraints.
	/// </summary>
	public class TypeParameter : DotNetAstNodeBase {

		private readonly List<QualifiedName> typeConstraints = new List<QualifiedName>();

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets the type constraints.</summary>
		public IList<QualifiedName> TypeConstraints {
			get { return typeConstraints; }
		}

		/// <summary>Gets or sets whether the type must be a reference type.</summary>
		public bool HasReferenceTypeConstraint { get; set; }

		/// <summary>Gets or sets whether the type must be a value type.</summary>
		public bool HasValueTypeConstraint { get; set; }

		/// <summary>Gets or sets whether the type must have a public parameterless constructor.</summary>
		public bool HasConstructorConstraint { get; set; }
	}
}
