using System.Diagnostics.CodeAnalysis ;
using QuaneniaSoftware.Text ;
using QuaneniaSoftware.Text.Parsing ;
using Antlr.Runtime.Tree ;

namespace QuaneniaSoftware.Text.Parsing
{
	/// <summary>
	/// Represents an ANTLR 3 syntax tree built during parsing.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Antlr")]
	public interface IAntlrParseData : IParseData
	{
		/// <summary>
		/// Returns the abstract syntax tree (AST) built during parse operation.
		/// </summary>
		ITree Ast { get; }
	}
}
