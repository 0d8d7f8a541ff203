namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Specifies the token ids of the XML lexer, read by the formatter, the context factory and the parser.
  /// </summary>
  public enum XmlTokenId {

    /// <summary>Text between tags.</summary>
    Text = 1,

    /// <summary>An entity or character reference, such as <c>&amp;amp;</c>.</summary>
    EntityReference = 2,

    /// <summary>Whitespace between tags.</summary>
    WhiteSpace = 3,

    /// <summary>The <c>&lt;/</c> that starts an end tag.</summary>
    EndTagBegin = 4,

    /// <summary>Whitespace within a start tag.</summary>
    TagWhiteSpace = 5,

    /// <summary>The <c>&lt;</c> that starts a start tag.</summary>
    TagBegin = 6,

    /// <summary>The <c>&gt;</c> or <c>/&gt;</c> that ends a start tag.</summary>
    TagEnd = 7,

    /// <summary>The element name of a start tag.</summary>
    ElementName = 8,

    /// <summary>An attribute name.</summary>
    AttributeName = 9,

    /// <summary>The <c>=</c> between an attribute name and its value.</summary>
    AttributeAssignment = 10,

    /// <summary>The text of an attribute value.</summary>
    AttributeValue = 11,

    /// <summary>The quote that starts an attribute value.</summary>
    AttributeValueBegin = 12,

    /// <summary>The quote that ends an attribute value.</summary>
    AttributeValueEnd = 13,

    /// <summary>The element name of an end tag.</summary>
    EndTagElementName = 14,

    /// <summary>The <c>&gt;</c> that ends an end tag.</summary>
    EndTagEnd = 15,

    /// <summary>The <c>&lt;!--</c> that starts a comment.</summary>
    TagCommentBegin = 16,

    /// <summary>The text of a comment.</summary>
    Comment = 17,

    /// <summary>The <c>--&gt;</c> that ends a comment.</summary>
    TagCommentEnd = 18,

    /// <summary>The <c>&lt;![CDATA[</c> that starts a CDATA section.</summary>
    TagCDataSectBegin = 19,

    /// <summary>The text of a CDATA section.</summary>
    CharacterData = 20,

    /// <summary>The <c>]]&gt;</c> that ends a CDATA section.</summary>
    TagCDataSectEnd = 21,

    /// <summary>The <c>&lt;?</c> that starts a processing instruction.</summary>
    PIBegin = 22,

    /// <summary>The text of a processing instruction.</summary>
    ProcessingInstruction = 23,

    /// <summary>The <c>?&gt;</c> that ends a processing instruction.</summary>
    PIEnd = 24,

    /// <summary>The <c>&lt;!</c> that starts a declaration.</summary>
    TagDeclBegin = 25,

    /// <summary>The text of a declaration.</summary>
    Declaration = 26,

    /// <summary>The <c>&gt;</c> that ends a declaration.</summary>
    TagDeclEnd = 27

  }

}
