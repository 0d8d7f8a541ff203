using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A member access: a target expression and a member name, or an alias-qualified name.
	/// </summary>
	public class MemberAccess : Expression {

		/// <summary>Gets or sets the target expression.</summary>
		public Expression TargetExpression { get; set; }

		/// <summary>Gets or sets the member name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the alias before <c>::</c>.</summary>
		public string Alias { get; set; }

		/// <summary>Gets or sets the kind of access.</summary>
		public MemberAccessKind Kind { get; set; }
	}
}
