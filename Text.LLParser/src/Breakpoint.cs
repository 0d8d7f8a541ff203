/*
 * Holds the debuggable symbol a breakpoint is set on. The symbol is fixed at construction through
 * the private setter and is only read afterwards, through Symbol.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

internal class Breakpoint: InfiniteLifetimeObjectBase, IBreakpoint
{
	private IDebuggableSymbol _symbol;
	
	internal Breakpoint(IDebuggableSymbol symbol)
	{
		// A breakpoint without a symbol is rejected up front.
		if (symbol == null)
			throw new ArgumentNullException("symbol");
		this.SetSymbol(symbol);
	}
	
	public IDebuggableSymbol Symbol
	{
		
		get
		{
			return this._symbol;
		}
	}
	
	[SpecialName]
	private void SetSymbol(IDebuggableSymbol symbol)
	{
		this._symbol = symbol;
	}
}
