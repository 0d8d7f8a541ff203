/*
 * Passes a match's label through and wraps its node in a DebuggableAstNode; Node returns null when
 * the match has no node.
 */
using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

internal class DebuggableAstNodeMatch: MarshalByRefObject, IDebuggableAstNodeMatch
{
	private IAstNodeMatch _match;
	
	public DebuggableAstNodeMatch(IAstNodeMatch match)
	{
		if (match == null)
			throw new ArgumentNullException("match");
		
		this._match = match;
	}
	
	public string Label
	{
		get
		{
			return this._match.Label;
		}
	}
	
	public IDebuggableAstNode Node
	{
		get
		{
			if (this._match.Node == null)
				return null;
			// A fresh wrapper is made on each read, so two reads give different objects.
			return new DebuggableAstNode(this._match.Node);
		}
	}
}
