using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>foreach</c> loop.
	/// </summary>
	public class ForEachStatement : Statement {

		/// <summary>Gets or sets the loop variable.</summary>
		public VariableDeclarator VariableDeclarator { get; set; }

		/// <summary>Gets or sets the collection.</summary>
		public Expression Expression { get; set; }

		/// <summary>Gets or sets the body.</summary>
		public Statement Statement { get; set; }
	}
}
