/*
 * Presents an ITextBufferReader as an ANTLR ICharStream, with the reader's offset serving as the
 * stream index. Each lookahead, consume and seek goes straight to the buffer. Marks are a counter
 * kept in step with the reader's push/pop stack. Line and column positions are read-only.
 */
using System ;
using QuaneniaSoftware.Text ;
using Antlr.Runtime ;

internal class TextBufferCharStream : ICharStream
{
	/// <summary>
	/// Count of reader positions pushed by Mark, which is also the value of the most recent marker.
	/// </summary>
	private int m_Mark;
	private ITextBufferReader m_TextBufferReader;

	public TextBufferCharStream(ITextBufferReader textBufferReader)
	{
		if (textBufferReader == null)
			throw new ArgumentNullException(Module.DecodeString("\\ ϠЦӦאلݨ।ਨନనนნᄮረጵᑮᕨᙢ⩚⭘", 14));
		this.m_TextBufferReader = textBufferReader;
	}

	public int CharPositionInLine
	{
		get
		{
			return this.m_TextBufferReader.Position.Character;
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public void Consume()
	{
		this.m_TextBufferReader.Read();
	}

	public int Count
	{
		get
		{
			return this.m_TextBufferReader.Length;
		}
	}

	public int Index
	{
		get { return this.m_TextBufferReader.Offset; }
	}

	/// <summary>
	/// Lookahead is 1-based, so a positive i is shifted down by one. For example, at offset 5 LA(1)
	/// reads offset 5, LA(2) reads offset 6 and LA(-1) reads offset 4. LA(0) returns 0, and offsets
	/// outside the buffer return -1.
	/// </summary>
	public int LA(int i)
	{
		if (i == 0)
			return 0;
		if (i > 0)
			i--;
		int offset = this.m_TextBufferReader.Offset + i;
		if (offset < 0)
			return -1;
		if (offset >= this.m_TextBufferReader.Length)
			return -1;
		return this.m_TextBufferReader.GetSubstring(offset, 1)[0];
	}

	public int Line
	{
		get
		{
			return this.m_TextBufferReader.Position.Line + 1;
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public int LT(int i)
	{
		return this.LA(i);
	}

	/// <summary>
	/// Pushes the reader position and returns the new count as the marker; the first Mark returns
	/// 1.
	/// </summary>
	public int Mark()
	{
		this.m_Mark++;
		this.m_TextBufferReader.Push();
		return this.m_Mark;
	}

	/// <summary>
	/// Pops the same entries as Rewind, then seeks back to the offset held before popping, so only
	/// the saved marks are dropped and the position is kept.
	/// </summary>
	public void Release(int marker)
	{
		int offset = this.m_TextBufferReader.Offset;
		while ((this.m_Mark >= marker) && (this.m_Mark > 0) && this.m_TextBufferReader.HasStackEntries)
		{
			this.m_Mark--;
			this.m_TextBufferReader.Pop();
		}
		this.Seek(offset);
	}

	public void Rewind()
	{
		this.Rewind(this.m_Mark);
	}

	/// <summary>
	/// Pops until the counter falls below marker; with marks 1 to 3 outstanding, Rewind(2) pops
	/// twice and leaves mark 1.
	/// </summary>
	public void Rewind(int marker)
	{
		while ((this.m_Mark >= marker) && (this.m_Mark > 0) && this.m_TextBufferReader.HasStackEntries)
		{
			this.m_Mark--;
			this.m_TextBufferReader.Pop();
		}
	}

	/// <summary>
	/// Moves one character at a time and stops at the buffer's start or end, so an index outside
	/// the buffer is clamped.
	/// </summary>
	public void Seek(int index)
	{
		while (!this.m_TextBufferReader.IsAtStart && (index < this.m_TextBufferReader.Offset))
			this.m_TextBufferReader.ReadReverse();
		while (!this.m_TextBufferReader.IsAtEnd && (index > this.m_TextBufferReader.Offset))
			this.m_TextBufferReader.Read();
	}

	public int Size()
	{
		return this.m_TextBufferReader.Length;
	}

	public string SourceName
	{
		get
		{
			return this.m_TextBufferReader.GetType().FullName;
		}
	}

	public string Substring(int start, int length)
	{
		return this.m_TextBufferReader.GetSubstring(start, length);
	}
}
