using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The body of an accessor.
	/// </summary>
	public class AccessorBody : DotNetAstNodeBase {

		private readonly List<Statement> statements = new List<Statement>();

		/// <summary>Gets the statements.</summary>
		public IList<Statement> Statements {
			get { return statements; }
		}
	}
}
