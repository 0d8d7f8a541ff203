using QuaneniaSoftware.Text.Tagging;

internal class SpacerEntry
{
  private int id;
  private TagSnapshotRange<IIntraTextSpacerTag> spacers;
  private int offset;

  public int Id
  {
    get { return this.id; }
    set { this.id = value; }
  }

  public int PreviousIndex => this.Id - 1;

  public TagSnapshotRange<IIntraTextSpacerTag> Spacers
  {
    get { return this.spacers; }
    set { this.spacers = value; }
  }

  public int Offset
  {
    get { return this.offset; }
    set { this.offset = value; }
  }
}
