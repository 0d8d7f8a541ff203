using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The accessors of an event.
	/// </summary>
	public class EventBody : DotNetAstNodeBase {

		private readonly List<AccessorDeclaration> accessors = new List<AccessorDeclaration>();

		/// <summary>Gets the accessors.</summary>
		public IList<AccessorDeclaration> Accessors {
			get { return accessors; }
		}

		/// <summary>Gets whether there are accessors.</summary>
		public bool HasAccessors {
			get { return accessors.Count > 0; }
		}
	}
}
