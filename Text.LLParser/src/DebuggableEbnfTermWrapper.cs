/*
 * Wraps an EbnfTerm for debugging. The term is set once in the constructor, and every property
 * reads through GetTerm, so the wrapper reflects the term's current position range and match
 * condition. GetTerm is internal so that other code in the assembly can recover the underlying
 * term.
 */
using System;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class DebuggableEbnfTermWrapper: InfiniteLifetimeObjectBase, IDebuggableEbnfTerm
{
	private EbnfTerm _term;

	public DebuggableEbnfTermWrapper(EbnfTerm term)
	{
		if (term == null)
			throw new ArgumentNullException("term");
		this.SetTerm(term);
	}
	
	[SpecialName]
	internal EbnfTerm GetTerm()
	{
		return this._term;
	}
	
	[SpecialName]
	private void SetTerm(EbnfTerm term)
	{
		this._term = term;
	}
	
	public TextPositionRange EbnfPositionRange
	{
		
		get
		{
			return this.GetTerm().EbnfPositionRange;
		}
	}
	
	public IDebuggableMatchCondition MatchCondition
	{
		
		get
		{
			if (this.GetTerm().MatchCondition != null)
				return new DebuggableMatchCondition(this.GetTerm().Grammar, this.GetTerm().MatchCondition);
			return null;
		}
	}
	
	public override string ToString()
	{
		return this.GetTerm().ToString();
	}
}
