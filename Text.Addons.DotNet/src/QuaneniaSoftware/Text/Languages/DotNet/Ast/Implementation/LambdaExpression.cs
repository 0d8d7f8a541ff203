using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A lambda expression.
	/// </summary>
	public class LambdaExpression : Expression {

		private readonly List<ParameterDeclaration> parameters = new List<ParameterDeclaration>();

		/// <summary>Gets the parameters.</summary>
		public IList<ParameterDeclaration> Parameters {
			get { return parameters; }
		}

		/// <summary>Gets or sets the body: an expression or a block.</summary>
		public DotNetAstNodeBase Body { get; set; }
	}
}
