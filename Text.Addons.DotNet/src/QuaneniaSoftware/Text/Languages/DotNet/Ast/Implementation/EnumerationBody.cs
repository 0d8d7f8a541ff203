using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// The body of an enumeration.
	/// </summary>
	public class EnumerationBody : DotNetAstNodeBase {

		private readonly List<EnumerationMemberDeclaration> members = new List<EnumerationMemberDeclaration>();

		/// <summary>Gets the members.</summary>
		public IList<EnumerationMemberDeclaration> Members {
			get { return members; }
		}
	}
}
