namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Specifies the possible context types within an XML file.
  /// </summary>
  public enum XmlContextType {

    /// <summary>
    /// The context is unknown.
    /// </summary>
    None,

    /// <summary>
    /// The context is not on a start tag, end tag, or within a processing instruction.
    /// </summary>
    Default,

    /// <summary>
    /// The context is on a start tag element name.
    /// </summary>
    StartTagName,

    /// <summary>
    /// The context is within a start tag, but is not on an element name or attribute.
    /// </summary>
    StartTagDefault,

    /// <summary>
    /// The context is on an attribute name.
    /// </summary>
    StartTagAttributeName,

    /// <summary>
    /// The context is on an attribute value (or the delimiters).
    /// </summary>
    StartTagAttributeValue,

    /// <summary>
    /// The context is within a start tag, but is not on an element name or attribute.
    /// </summary>
    StartTagOther

  }

}
