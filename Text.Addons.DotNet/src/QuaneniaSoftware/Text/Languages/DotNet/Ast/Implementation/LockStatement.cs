using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>lock</c>, <c>using</c>, <c>fixed</c>, <c>checked</c> or <c>unchecked</c> statement; its value is the keyword.
	/// </summary>
	public class LockStatement : Statement {

		/// <summary>Gets or sets the locked object or the resources.</summary>
		public DotNetAstNodeBase Resource { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public Statement Statement { get; set; }
	}
}
