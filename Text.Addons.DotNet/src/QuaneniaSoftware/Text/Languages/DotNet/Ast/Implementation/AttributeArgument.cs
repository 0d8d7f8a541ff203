using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An argument of an attribute.
	/// </summary>
	public class AttributeArgument : DotNetAstNodeBase {

		/// <summary>Gets or sets the name of a named argument.</summary>
		public string Name { get; set; }

		/// <summary>Gets or sets the value.</summary>
		public Expression Expression { get; set; }
	}
}
