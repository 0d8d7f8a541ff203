using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An argument of a call.
	/// </summary>
	public class Argument : DotNetAstNodeBase {

		/// <summary>Gets or sets the parameter name of a named argument.</summary>
		public string Name { get; set; }

		/// <summary>Gets or sets the modifiers.</summary>
		public ParameterModifiers Modifiers { get; set; }

		/// <summary>Gets or sets the value.</summary>
		public Expression Expression { get; set; }
	}
}
