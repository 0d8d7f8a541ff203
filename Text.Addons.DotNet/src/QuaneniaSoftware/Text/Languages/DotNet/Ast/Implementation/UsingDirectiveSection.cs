using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// Consecutive using or imports directives.
	/// </summary>
	public class UsingDirectiveSection : DotNetAstNodeBase {

		private readonly List<DotNetAstNodeBase> directives = new List<DotNetAstNodeBase>();

		/// <summary>Gets the directives.</summary>
		public IList<DotNetAstNodeBase> Directives {
			get { return directives; }
		}

		/// <summary>Gets whether there are directives.</summary>
		public bool HasDirectives {
			get { return directives.Count > 0; }
		}
	}
}
