using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A statement with a label.
	/// </summary>
	public class LabeledStatement : Statement {

		/// <summary>Gets or sets the label.</summary>
		public SimpleName Label { get; set; }

		/// <summary>Gets or sets the statement.</summary>
		public Statement Statement { get; set; }
	}
}
