using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The body of an interface.
	/// </summary>
	public class InterfaceBody : DotNetAstNodeBase {

		private readonly List<DotNetAstNodeBase> members = new List<DotNetAstNodeBase>();

		/// <summary>Gets the members.</summary>
		public IList<DotNetAstNodeBase> Members {
			get { return members; }
		}
	}
}
