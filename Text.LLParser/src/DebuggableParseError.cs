/*
 * Forwards each property of a parse error to the wrapped error on access. Deriving from
 * MarshalByRefObject means that callers in another application domain reach it through a proxy
 * instead of a copy.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

internal class DebuggableParseError: MarshalByRefObject, IParseError
{
	private IParseError _error;

	public DebuggableParseError(IParseError error)
	{
		if (error == null)
			throw new ArgumentNullException("error");
		
		this._error = error;
	}
	
	public IClassificationType ClassificationType
	{
		
		get
		{
			return this._error.ClassificationType;
		}
	}
	
	public string Description
	{
		
		get
		{
			return this._error.Description;
		}
	}
	
	public ParseErrorLevel Level
	{
		
		get
		{
			return this._error.Level;
		}
	}
	
	public TextPositionRange PositionRange
	{
		
		get
		{
			return this._error.PositionRange;
		}
	}
}
