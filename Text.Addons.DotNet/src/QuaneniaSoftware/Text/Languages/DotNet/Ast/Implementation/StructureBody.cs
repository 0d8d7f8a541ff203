using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The body of a structure.
	/// </summary>
	public class StructureBody : DotNetAstNodeBase {

		private readonly List<DotNetAstNodeBase> members = new List<DotNetAstNodeBase>();

		/// <summary>Gets the members.</summary>
		public IList<DotNetAstNodeBase> Members {
			get { return members; }
		}

		/// <summary>Gets whether there are members.</summary>
		public bool HasMembers {
			get { return members.Count > 0; }
		}
	}
}
