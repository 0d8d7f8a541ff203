using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A local variable or constant declaration.
	/// </summary>
	public class VariableDeclarationStatement : Statement {

		private readonly List<VariableDeclarator> declarators = new List<VariableDeclarator>();

		/// <summary>Gets or sets whether the variables are constants.</summary>
		public bool IsConstant { get; set; }

		/// <summary>Gets the declarators.</summary>
		public IList<VariableDeclarator> Declarators {
			get { return declarators; }
		}
	}
}
