using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A type test (<c>is</c>).
	/// </summary>
	public class IsTypeOfExpression : Expression {

		/// <summary>Gets or sets the operand.</summary>
		public Expression Expression { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }
	}
}
