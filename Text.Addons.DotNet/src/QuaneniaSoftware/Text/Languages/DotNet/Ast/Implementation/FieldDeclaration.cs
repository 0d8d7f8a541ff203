using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A field or constant declaration.
	/// </summary>
	public class FieldDeclaration : TypeMemberDeclaration {

		private readonly List<VariableDeclarator> declarators = new List<VariableDeclarator>();

		/// <summary>Gets or sets whether the fields are constants.</summary>
		public bool IsConstant { get; set; }

		/// <summary>Gets the declarators.</summary>
		public IList<VariableDeclarator> Declarators {
			get { return declarators; }
		}

		/// <summary>Gets whether there are declarators.</summary>
		public bool HasDeclarators {
			get { return declarators.Count > 0; }
		}

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Field"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Field; }
		}
	}
}
