/*
 * Presents the characters between start and end of a text snapshot as a Dataflow ITextStream, with
 * Position counted from start. Read and Peek return -1 once Position reaches Length.
 */
using System;
using QuaneniaSoftware.Text;

internal class SnapshotTextStream : QuaneniaSoftware.Text.Utility.DisposableObject,
  System.Dataflow.ITextStream {

  private int end;
  private int pos;
  private QuaneniaSoftware.Text.ITextSnapshot snapshot;
  private int start;

  internal SnapshotTextStream(QuaneniaSoftware.Text.ITextSnapshot snapshot, int start, int
    end) {
    this.snapshot = snapshot;
    this.start = start;
    this.end = end;
  }

  public string FileName {
    get {
      // Gives an empty string when the document has no file name.
      return snapshot.Document.FileName ?? "";
    }
  }

  public long Length {
    get {
      return end - start;
    }
  }

  public int Peek() {
    // With start 10, end 15 and pos 2, this returns snapshot[12] and leaves pos unchanged.
    if (this.pos < this.Length) return this.snapshot[start + this.pos];
    return -1;
  }

  public long Position {
    get {
      return this.pos;
    }
    set {
      if (value < 0) throw new ArgumentOutOfRangeException("");
      // Values past the end are clamped, so setting 99 on a stream of length 5 gives 5, and Read
      // then returns -1.
      this.pos = (int)Math.Min(value, this.Length);
    }
  }

  public int Read() {
    if (this.pos < this.Length) return this.snapshot[start + this.pos++];
    else return -1;
  }

  /// <summary>
  /// Returns null when the range is empty or begins at or after the end. With length 5,
  /// ReadFromTo(3, 9) reads 2 characters starting at start+3.
  /// </summary>
  public string ReadFromTo(long startPosition, long endPosition) {
    if(startPosition < 0)
      throw new ArgumentOutOfRangeException("");
    if(endPosition < 0)
      throw new ArgumentOutOfRangeException("");
    long length = this.Length;
    if(startPosition >= length)
      return null;
    if(startPosition >= endPosition)
      return null;
    if(endPosition > length)
      endPosition = length;
    return this.snapshot.GetSubstring(start + (int)startPosition, 
      (int)(endPosition - startPosition));
  }

}
