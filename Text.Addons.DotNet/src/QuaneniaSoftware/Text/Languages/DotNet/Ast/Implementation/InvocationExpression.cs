using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A call.
	/// </summary>
	public class InvocationExpression : Expression {

		private readonly List<Argument> arguments = new List<Argument>();

		/// <summary>Gets or sets the called expression.</summary>
		public Expression TargetExpression { get; set; }

		/// <summary>Gets the arguments.</summary>
		public IList<Argument> Arguments {
			get { return arguments; }
		}
	}
}
