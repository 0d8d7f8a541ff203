using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>typeof</c>, <c>sizeof</c> or <c>default</c> expression of a type.
	/// </summary>
	public class TypeOfExpression : Expression {

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }
	}
}
