using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>for</c> loop.
	/// </summary>
	public class ForStatement : Statement {

		private readonly List<DotNetAstNodeBase> initializers = new List<DotNetAstNodeBase>();
		private readonly List<Expression> iterators = new List<Expression>();

		/// <summary>Gets the initializers.</summary>
		public IList<DotNetAstNodeBase> Initializers {
			get { return initializers; }
		}

		/// <summary>Gets or sets the condition.</summary>
		public Expression ConditionExpression { get; set; }

		/// <summary>Gets the iterators.</summary>
		public IList<Expression> Iterators {
			get { return iterators; }
		}

		/// <summary>Gets or sets the body.</summary>
		public Statement Statement { get; set; }
	}
}
