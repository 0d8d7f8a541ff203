/*
 * Exposes a match condition's callback count and first set for debugging, pairing the condition
 * with the grammar its first set is computed against.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class DebuggableMatchCondition: MarshalByRefObject, IDebuggableMatchCondition
{
	private IMatchCondition _condition;
	private Grammar _grammar;

	public DebuggableMatchCondition(Grammar grammar, IMatchCondition condition)
	{
		if (grammar == null)
			throw new ArgumentNullException("grammar");
		if (condition == null)
			throw new ArgumentNullException("condition");
		
		this._grammar = grammar;
		this._condition = condition;
	}
	
	public int CallbackCount
	{
		get
		{
			return this._condition.CallbackCount;
		}
	}
	
	public IEnumerable<IDebuggableTerminal> FirstSet
	{
		get
		{
			// The first set is recomputed against the grammar on every read. A null result passes
			// through as null rather than as an empty list.
			var enumerable = this._condition.GetFirstSet(this._grammar);
			if (enumerable != null)
			{
				List<IDebuggableTerminal> list = new List<IDebuggableTerminal>();
				foreach (var current in enumerable)
					list.Add(new DebuggableTerminal(current));
				return list;
			}
			return null;
		}
	}
}
