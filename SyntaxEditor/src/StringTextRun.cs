/*
 * Character run that also keeps the string it was built from, readable through Text.
 */
using System.Windows.Media.TextFormatting;

internal class StringTextRun : TextCharacters
{
  private string text;

  public StringTextRun(string text, TextRunProperties properties)
    : base(text, properties)
  {
    this.text = text;
  }

  internal string Text => this.text;
}
