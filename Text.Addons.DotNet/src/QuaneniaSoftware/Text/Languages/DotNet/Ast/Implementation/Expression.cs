using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A base class for expressions.
	/// </summary>
	public abstract class Expression : DotNetAstNodeBase {


	}
}
