using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A literal; its value is its text.
	/// </summary>
	public class LiteralExpression : Expression {


	}
}
