using System;

[Serializable]
internal class ToggleOptions
{
  private bool leadingFlag;
  private bool trailingFlag;

  internal ToggleOptions(bool trailing, bool leading)
  {
    this.TrailingFlag = trailing;
    this.LeadingFlag = leading;
  }

  internal bool LeadingFlag
  {
    get { return this.leadingFlag; }
    set { this.leadingFlag = value; }
  }

  internal bool TrailingFlag
  {
    get { return this.trailingFlag; }
    set { this.trailingFlag = value; }
  }
}
