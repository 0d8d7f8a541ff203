/*
 * Wraps a NonTerminal for debugging. The constructor stores the nonterminal once, and each
 * property reads the key, error alias and EBNF position range from it at access time.
 * GetNonTerminal is internal so that code in the assembly can get the wrapped object back.
 */
using System;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class DebuggableNonTerminalWrapper: InfiniteLifetimeObjectBase, IDebuggableNonTerminal
{
	private NonTerminal _nonTerminal;

	public DebuggableNonTerminalWrapper(NonTerminal nonTerminal)
	{
		if (nonTerminal == null)
			throw new ArgumentNullException("nonterminal");
		// The value is stored through the private setter, so nothing outside this class can
		// replace the wrapped nonterminal after construction.
		this.SetNonTerminal(nonTerminal);
	}
	
	[SpecialName]
	internal NonTerminal GetNonTerminal()
	{
		return this._nonTerminal;
	}
	
	[SpecialName]
	private void SetNonTerminal(NonTerminal nonTerminal)
	{
		this._nonTerminal = nonTerminal;
	}
	
	public TextPositionRange EbnfPositionRange
	{
		
		get
		{
			return this.GetNonTerminal().EbnfPositionRange;
		}
	}
	
	public string ErrorAlias
	{
		
		get
		{
			return this.GetNonTerminal().ErrorAlias;
		}
	}
	
	public string Key
	{
		
		get
		{
			return this.GetNonTerminal().Key;
		}
	}
}
