/*
 * Exposes a terminal's key, id, error alias and EBNF position range for debugging by reading them
 * from the wrapped Terminal each time.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

internal class DebuggableTerminal: InfiniteLifetimeObjectBase, IDebuggableTerminal
{
	private Terminal _terminal;
	
	public DebuggableTerminal(Terminal terminal)
	{
		if (terminal == null)
			throw new ArgumentNullException("terminal");
		this._terminal = terminal;
	}
	
	public TextPositionRange EbnfPositionRange
	{
		
		get
		{
			return this._terminal.EbnfPositionRange;
		}
	}
	
	
	public string ErrorAlias
	{
		
		get
		{
			return this._terminal.ErrorAlias;
		}
	}
	
	/// <summary>
	/// Id is nullable and is passed through as is, so a null id on the terminal shows as null here.
	/// </summary>
	public int? Id
	{
		
		get
		{
			return this._terminal.Id;
		}
	}
	
	public string Key
	{
		
		get
		{
			return this._terminal.Key;
		}
	}
}
