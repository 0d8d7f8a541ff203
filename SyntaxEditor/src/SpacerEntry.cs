/*
 * Records one spacer in a formatted line: the characters it covers, its tag range if any, and its
 * start in formatter indexes.
 */
using QuaneniaSoftware.Text.Tagging;

internal class SpacerEntry
{
  private int length;
  private TagSnapshotRange<IIntraTextSpacerTag> tagRange;
  private int offset;

  public int Length
  {
    get { return this.length; }
    set { this.length = value; }
  }

  /// <summary>
  /// A spacer takes one index, so this is the shrink; zero length gives -1.
  /// </summary>
  public int LengthDifference => this.Length - 1;

  public TagSnapshotRange<IIntraTextSpacerTag> TagRange
  {
    get { return this.tagRange; }
    set { this.tagRange = value; }
  }

  public int Offset
  {
    get { return this.offset; }
    set { this.offset = value; }
  }
}
