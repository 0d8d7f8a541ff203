using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>while</c> or <c>do</c> loop.
	/// </summary>
	public class WhileStatement : Statement {

		/// <summary>Gets or sets whether the condition is tested after the body (<c>do</c>).</summary>
		public bool IsPostTest { get; set; }

		/// <summary>Gets or sets the condition.</summary>
		public Expression ConditionExpression { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public Statement Statement { get; set; }
	}
}
