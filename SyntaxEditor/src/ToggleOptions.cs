/*
 * Serializable pair of flags for whole-line and block modes, both set by the constructor.
 */
using System;

[Serializable]
internal class ToggleOptions
{
  private bool leadingFlag;
  private bool trailingFlag;

  internal ToggleOptions(bool isWholeLine, bool isBlock)
  {
    this.IsWholeLine = isWholeLine;
    this.IsBlock = isBlock;
  }

  /// <summary>
  /// IsBlock is stored in leadingFlag and IsWholeLine in trailingFlag.
  /// </summary>
  internal bool IsBlock
  {
    get { return this.leadingFlag; }
    set { this.leadingFlag = value; }
  }

  internal bool IsWholeLine
  {
    get { return this.trailingFlag; }
    set { this.trailingFlag = value; }
  }
}
