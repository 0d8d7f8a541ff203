/*
 * Holds the syntax tree that AntlrParser.Parse stores through SetAst; Ast stays null until a tree
 * is set.
 */
using QuaneniaSoftware.Text ;
using QuaneniaSoftware.Text.Parsing ;
using Antlr.Runtime ;
using Antlr.Runtime.Tree ;

internal class AntlrParseData : IAntlrParseData
{
	private ITree _ast;

	public ITree Ast
	{
		get
		{
			return this._ast;
		}
	}

	public void SetAst(ITree value)
	{
		this._ast = value;
	}
}
