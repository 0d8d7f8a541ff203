/*
 * Wraps a token reader for debugging. Navigation calls such as Advance, AdvanceTo, Push and Pop go
 * straight to the inner reader, so the wrapper shares its position. Every token it hands out is
 * wrapped in a new DebuggableToken. Initialize, Offset and the text and position lookups also pass
 * through.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser;

internal class DebuggableTokenReader: MarshalByRefObject, ITokenReader
{
	private ITokenReader _reader;
	
	public DebuggableTokenReader(ITokenReader reader)
	{
		if (reader == null)
			throw new ArgumentNullException("reader");
		
		this._reader = reader;
	}
	
	public void Advance()
	{
		this._reader.Advance();
	}
	
	public bool AdvanceTo(int tokenId)
	{
		return this._reader.AdvanceTo(tokenId);
	}
	
	public bool AdvanceTo(params int[] tokenIds)
	{
		return this._reader.AdvanceTo(tokenIds);
	}
	
	public bool AreNext(params int[] tokenIds)
	{
		return this._reader.AreNext(tokenIds);
	}
	
	public IToken GetLookAheadToken(int count)
	{
		var token = this._reader.GetLookAheadToken(count);
		// A null look-ahead token stays null instead of being wrapped, because DebuggableToken
		// rejects null.
		return (token == null ? null : new DebuggableToken(token));
	}
	
	public string GetTokenText(IToken token)
	{
		// The token is passed on as given, and it may be a DebuggableToken from this wrapper
		// rather than the inner reader's own object.
		return this._reader.GetTokenText(token);
	}
	
	public void Initialize()
	{
		this._reader.Initialize();
	}
	
	public bool IsAtEnd
	{
		
		get
		{
			return this._reader.IsAtEnd;
		}
	}
	
	public IToken LookAheadToken
	{
		
		get 
		{
			var token = this._reader.LookAheadToken;
			if (token == null)
				return null;
			return new DebuggableToken(token);
		}
	}
	
	public int Offset
	{
		
		get
		{
			return this._reader.Offset;
		}
	}
	
	public TextPosition OffsetToPosition(int offset)
	{
		return this._reader.OffsetToPosition(offset);
	}
	
	public bool Pop()
	{
		return this._reader.Pop();
	}
	
	public void Push()
	{
		this._reader.Push();
	}
	
	public IToken Token
	{
		
		get
		{
			var token = this._reader.Token;
			if (token == null)
				return null;
			return new DebuggableToken(token);
		}
	}
}
