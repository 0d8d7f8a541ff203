using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>break</c>, <c>continue</c> or <c>goto</c> statement; its value is the keyword.
	/// </summary>
	public class BranchStatement : Statement {

		/// <summary>Gets or sets the target of a <c>goto</c>.</summary>
		public Expression Target { get; set; }
	}
}
