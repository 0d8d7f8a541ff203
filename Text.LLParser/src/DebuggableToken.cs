/*
 * Wraps a lexer token as a MarshalByRefObject so that it can be used through a proxy. Every
 * member, including both containment checks, calls straight through to the wrapped token.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;

internal class DebuggableToken: MarshalByRefObject, IToken
{
	private IToken _token;

	public DebuggableToken(IToken token)
	{
		if (token == null)
			throw new ArgumentNullException("token");
		this._token = token;
	}
	
	public bool Contains(int offset)
	{
		return this._token.Contains(offset);
	}
	
	public bool Contains(TextPosition position)
	{
		return this._token.Contains(position);
	}
	
	public int EndOffset
	{
		
		get
		{
			return this._token.EndOffset;
		}
	}
	
	public TextPosition EndPosition
	{
		
		get
		{
			return this._token.EndPosition;
		}
	}
	
	public int Id
	{
		
		get
		{
			return this._token.Id;
		}
	}
	
	public string Key
	{
		
		get
		{
			return this._token.Key;
		}
	}
	
	public int Length
	{
		
		get
		{
			return this._token.Length;
		}
		
		// Writes go to the wrapped token, so setting Length here changes the underlying token
		// itself, not a copy.
		set
		{
			this._token.Length = value;
		}
	}

	public int LexicalStateId
	{
		
		get
		{
			return this._token.LexicalStateId;
		}
	}
	
	public TextPositionRange PositionRange
	{
		
		get
		{
			return this._token.PositionRange;
		}
	}
	
	public int StartOffset
	{
		
		get
		{
			return this._token.StartOffset;
		}
		
		// StartOffset uses the same write-through as Length: the offset is moved on the wrapped
		// token.
		set
		{
			this._token.StartOffset = value;
		}
	}
	
	public TextPosition StartPosition
	{
		
		get
		{
			return this._token.StartPosition;
		}
	}
	
	public TextRange TextRange
	{
		
		get
		{
			return this._token.TextRange;
		}
	}
}
