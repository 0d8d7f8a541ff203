using System;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation;

public partial class XmlContextFactory
{
  /// <summary>
  /// The attribute name that declares the default namespace; prefixed declarations start with it and a colon.
  /// </summary>
  private const string NamespaceDeclarationName = "xmlns";

  /// <summary>
  /// Reads the start tag the reader is in: its element name, attribute names and namespace declarations.
  /// </summary>
  /// <param name="reader">A reader on a token of the start tag.</param>
  /// <returns>The tag information, or <see langword="null"/> when no start tag begins before the reader.</returns>
  /// <remarks>The reader is left on the <c>&lt;</c> that begins the tag, so that the tag is not among its own ancestors.</remarks>
  private static XmlTagInfo CreateTagInfo(ITextSnapshotReader reader)
  {
    if (reader.Token == null)
    {
      return null;
    }
    if (reader.Token.Id != (int)XmlTokenId.TagBegin && !reader.GoToPreviousTokenWithId((int)XmlTokenId.TagBegin))
    {
      return null;
    }

    IToken tagBegin = reader.Token;
    reader.Offset = tagBegin.StartOffset;
    ITextSnapshot snapshot = reader.Snapshot;

    XmlTagInfo tagInfo = new XmlTagInfo();
    tagInfo.NameRange = new TextSnapshotRange(snapshot, tagBegin.EndOffset);

    string attributeName = null;
    string attributeValue = null;
    reader.ReadToken();
    while (!reader.IsAtSnapshotEnd)
    {
      IToken token = reader.ReadToken();
      if (token == null)
      {
        break;
      }

      bool isTagEnd = false;
      switch ((XmlTokenId)token.Id)
      {
        case XmlTokenId.ElementName:
          tagInfo.NameRange = new TextSnapshotRange(snapshot, token.TextRange);
          break;

        case XmlTokenId.AttributeName:
          AddNamespaceDeclaration(tagInfo, attributeName, attributeValue);
          PrefixedName name = new PrefixedName();
          name.Range = new TextSnapshotRange(snapshot, token.TextRange);
          tagInfo.AttributeNames.Add(name);
          attributeName = snapshot.GetSubstring(token.TextRange).Trim();
          attributeValue = string.Empty;
          break;

        case XmlTokenId.AttributeValue:
          attributeValue += snapshot.GetSubstring(token.TextRange);
          break;

        case XmlTokenId.TagWhiteSpace:
        case XmlTokenId.AttributeAssignment:
        case XmlTokenId.AttributeValueBegin:
        case XmlTokenId.AttributeValueEnd:
          break;

        default:
          // The tag end, or a token that is no longer part of the (unterminated) tag
          isTagEnd = true;
          break;
      }
      if (isTagEnd)
      {
        break;
      }
    }
    AddNamespaceDeclaration(tagInfo, attributeName, attributeValue);

    reader.Offset = tagBegin.StartOffset;
    return tagInfo;
  }

  /// <summary>
  /// Adds the namespace the attribute declares, if it is a namespace declaration.
  /// </summary>
  private static void AddNamespaceDeclaration(XmlTagInfo tagInfo, string attributeName, string attributeValue)
  {
    if (attributeName == null)
    {
      return;
    }
    if (attributeName == NamespaceDeclarationName || attributeName.StartsWith(NamespaceDeclarationName + PrefixedName.PrefixSeparator, StringComparison.Ordinal))
    {
      AddContextAttribute(tagInfo, attributeName, (attributeValue ?? string.Empty).Trim());
    }
  }
}
