using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A query expression: its operators in order.
	/// </summary>
	public class QueryExpression : Expression {

		private readonly List<DotNetAstNodeBase> queryOperators = new List<DotNetAstNodeBase>();

		/// <summary>Gets the query operators.</summary>
		public IList<DotNetAstNodeBase> QueryOperators {
			get { return queryOperators; }
		}
	}
}
