using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A section of attributes.
	/// </summary>
	public class AttributeSection : DotNetAstNodeBase {

		private readonly List<Attribute> attributes = new List<Attribute>();

		/// <summary>Gets or sets the target.</summary>
		public AttributeTargetKind Target { get; set; }

		/// <summary>Gets the attributes.</summary>
		public IList<Attribute> Attributes {
			get { return attributes; }
		}
	}
}
