using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An event declaration.
	/// </summary>
	public class EventDeclaration : TypeMemberDeclaration {

		private readonly List<VariableDeclarator> declarators = new List<VariableDeclarator>();

		/// <summary>Gets or sets the delegate type.</summary>
		public QualifiedName DelegateType { get; set; }

		/// <summary>Gets or sets the delegate declared with the event.</summary>
		public DelegateDeclaration DelegateDeclaration { get; set; }

		/// <summary>Gets the declarators.</summary>
		public IList<VariableDeclarator> Declarators {
			get { return declarators; }
		}

		/// <summary>Gets whether there are declarators.</summary>
		public bool HasDeclarators {
			get { return declarators.Count > 0; }
		}

		/// <summary>Gets or sets the accessors.</summary>
		public EventBody Body { get; set; }

		/// <summary>Gets the kind: <see cref="TypeMemberDeclarationKind.Event"/>.</summary>
		public override TypeMemberDeclarationKind Kind {
			get { return TypeMemberDeclarationKind.Event; }
		}
	}
}
