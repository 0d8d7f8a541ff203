namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A base for classes that list a language's lexical state ids as public <c>const int</c> fields.
	/// </summary>
	public abstract class LexicalStateIdProviderBase : TokenIdProviderBase {
	}
}
