using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A base class for the member declarations of a type.
	/// </summary>
	public abstract class TypeMemberDeclaration : DotNetAstNodeBase {

		private readonly List<AttributeSection> attributeSections = new List<AttributeSection>();

		/// <summary>Gets or sets the modifiers.</summary>
		public Modifiers Modifiers { get; set; }

		/// <summary>Gets the attribute sections.</summary>
		public IList<AttributeSection> AttributeSections {
			get { return attributeSections; }
		}

		/// <summary>Gets the kind of the member.</summary>
		public abstract TypeMemberDeclarationKind Kind { get; }
	}
}
