using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A tag that carries the token covering its range.
	/// </summary>
	public interface ITokenTag : ITag {

		/// <summary>Gets the token.</summary>
		IToken Token { get; }
	}
}
