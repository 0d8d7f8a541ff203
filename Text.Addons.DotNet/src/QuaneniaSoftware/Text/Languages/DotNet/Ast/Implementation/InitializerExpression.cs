using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An array, object or collection initializer.
	/// </summary>
	public class InitializerExpression : Expression {

		private readonly List<Expression> initializers = new List<Expression>();

		/// <summary>Gets the initializers.</summary>
		public IList<Expression> Initializers {
			get { return initializers; }
		}

		/// <summary>Gets whether there are initializers.</summary>
		public bool HasInitializers {
			get { return initializers.Count > 0; }
		}
	}
}
