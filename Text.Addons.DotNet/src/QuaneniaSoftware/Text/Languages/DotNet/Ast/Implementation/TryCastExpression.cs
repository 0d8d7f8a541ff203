using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A cast that gives null when it fails (<c>as</c>).
	/// </summary>
	public class TryCastExpression : Expression {

		/// <summary>Gets or sets the operand.</summary>
		public Expression Expression { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }
	}
}
