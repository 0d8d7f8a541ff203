using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>return</c> or <c>yield</c> statement.
	/// </summary>
	public class ReturnStatement : Statement {

		/// <summary>Gets or sets the returned value.</summary>
		public Expression Expression { get; set; }
	}
}
