using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An attribute.
	/// </summary>
	public class Attribute : DotNetAstNodeBase {

		private readonly List<AttributeArgument> arguments = new List<AttributeArgument>();

		/// <summary>Gets or sets the attribute type.</summary>
		public QualifiedName Name { get; set; }

		/// <summary>Gets the arguments.</summary>
		public IList<AttributeArgument> Arguments {
			get { return arguments; }
		}
	}
}
