using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>throw</c> statement.
	/// </summary>
	public class ThrowStatement : Statement {

		/// <summary>Gets or sets the thrown exception.</summary>
		public Expression Expression { get; set; }
	}
}
