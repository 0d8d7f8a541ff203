/*
 * Presents the span from startOffset to endOffset of a text buffer reader as a Dataflow text
 * stream, with positions relative to startOffset and end of input reported at endOffset.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;
using System.Dataflow;

/// <summary>
/// Represents a Dataflow stream.
/// </summary>
internal class TextBufferStream : DisposableObject, System.Dataflow.ITextStream {

	int m_endOffset;
	ITextBufferReader m_reader;
	int m_startOffset;

	internal TextBufferStream(ITextBufferReader reader, int startOffset, int endOffset) : base() {
		this.m_reader = reader;
		this.m_startOffset = startOffset;
		this.m_endOffset = endOffset;
		reader.Offset = startOffset;
	}

	public string FileName {
		get {return "";}
	}

	public long Length {
		get { return (this.m_endOffset - this.m_startOffset); }
	}

	/// <summary>
	/// Returns -1 at the window's end even if the buffer has more text.
	/// </summary>
	public int Peek() {
		if ((this.m_reader.Offset - this.m_startOffset) < this.Length)
			return this.m_reader.Peek();
		else
			return -1;
	}

	public long Position {
		get { return (this.m_reader.Offset - this.m_startOffset); }
		set {
			if (value < 0) throw new ArgumentOutOfRangeException("value");
			// Values past the end are clamped to Length; for example, start 10, length 5 and value
			// 8 set the reader offset to 15.
			m_reader.Offset = this.m_startOffset + (int)(Math.Min(value, this.Length));
		}
	}

	public int Read() {
		if ((this.m_reader.Offset - this.m_startOffset) < this.Length)
			return this.m_reader.Read();
		else
			return -1;
	}

	/// <summary>
	/// Returns null for an empty range or a start at or past the end; a negative end means read to
	/// the end.
	/// </summary>
	public string ReadFromTo(long startPosition, long endPosition) {
		if ((startPosition >= this.Length) || (endPosition == startPosition))
			return null;
		if (endPosition < 0)
			endPosition = this.Length;
		if (endPosition > this.Length)
			endPosition = this.Length;
		if (startPosition > endPosition) throw new ArgumentOutOfRangeException("startPosition");
		return this.m_reader.GetSubstring(this.m_startOffset + (int)startPosition, (int)(endPosition - startPosition));
	}
}
