using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An element access.
	/// </summary>
	public class ElementAccessExpression : Expression {

		private readonly List<Argument> arguments = new List<Argument>();

		/// <summary>Gets or sets the target.</summary>
		public Expression TargetExpression { get; set; }

		/// <summary>Gets the arguments.</summary>
		public IList<Argument> Arguments {
			get { return arguments; }
		}
	}
}
