using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A section of a <c>switch</c> statement: its labels and statements.
	/// </summary>
	public class SwitchSection : DotNetAstNodeBase {

		private readonly List<Expression> labels = new List<Expression>();
		private readonly List<Statement> statements = new List<Statement>();

		/// <summary>Gets the labels.</summary>
		public IList<Expression> Labels {
			get { return labels; }
		}

		/// <summary>Gets the statements.</summary>
		public IList<Statement> Statements {
			get { return statements; }
		}
	}
}
