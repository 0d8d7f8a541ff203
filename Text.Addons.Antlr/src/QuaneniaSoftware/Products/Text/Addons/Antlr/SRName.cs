using System.Diagnostics.CodeAnalysis ;

namespace QuaneniaSoftware.Products.Text.Addons.Antlr
{
	/// <summary>
	/// Names of the shared resource strings of the assembly.
	/// </summary>
	public enum SRName
	{
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
		ExInvalidCoreLexerConstructor = 0,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
		ExInvalidCoreLexerType = 1,
		ExInvalidCoreParserConstructor = 2,
		ExInvalidCoreParserType = 3,
		ExInvalidCoreParserMethodName = 4,
	}
}
