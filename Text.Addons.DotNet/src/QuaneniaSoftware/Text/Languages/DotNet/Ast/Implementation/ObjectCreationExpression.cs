using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An object or array creation.
	/// </summary>
	public class ObjectCreationExpression : Expression {

		private readonly List<Argument> arguments = new List<Argument>();

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }

		/// <summary>Gets the arguments.</summary>
		public IList<Argument> Arguments {
			get { return arguments; }
		}

		/// <summary>Gets whether there are arguments.</summary>
		public bool HasArguments {
			get { return arguments.Count > 0; }
		}

		/// <summary>Gets or sets the initializer.</summary>
		public InitializerExpression Initializer { get; set; }
	}
}
