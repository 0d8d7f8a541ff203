using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// A type member that has a simple name.
	/// </summary>
	public interface INamedTypeMember {

		/// <summary>Gets the name.</summary>
		SimpleName Name { get; }
	}
}
