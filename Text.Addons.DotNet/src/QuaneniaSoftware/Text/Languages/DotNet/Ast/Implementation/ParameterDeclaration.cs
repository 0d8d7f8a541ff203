using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A parameter.
	/// </summary>
	public class ParameterDeclaration : DotNetAstNodeBase {

		private readonly List<AttributeSection> attributeSections = new List<AttributeSection>();

		/// <summary>Gets the attribute sections.</summary>
		public IList<AttributeSection> AttributeSections {
			get { return attributeSections; }
		}

		/// <summary>Gets or sets the modifiers.</summary>
		public ParameterModifiers Modifiers { get; set; }

		/// <summary>Gets or sets the type.</summary>
		public QualifiedName Type { get; set; }

		/// <summary>Gets or sets the name.</summary>
		public SimpleName Name { get; set; }

		/// <summary>Gets or sets the default value.</summary>
		public Expression DefaultValue { get; set; }
	}
}
