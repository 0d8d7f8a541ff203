using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A base class for statements.
	/// </summary>
	public abstract class Statement : DotNetAstNodeBase {


	}
}
