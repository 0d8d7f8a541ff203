using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An accessor of a property or event.
	/// </summary>
	public class AccessorDeclaration : DotNetAstNodeBase {

		/// <summary>Gets or sets the modifiers.</summary>
		public Modifiers Modifiers { get; set; }

		/// <summary>Gets or sets the kind.</summary>
		public AccessorKind Kind { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public AccessorBody Body { get; set; }
	}
}
