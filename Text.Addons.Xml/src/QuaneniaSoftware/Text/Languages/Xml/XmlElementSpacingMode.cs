namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Specifies the possible element spacing modes for formatting XML elements.
  /// </summary>
  public enum XmlElementSpacingMode {

    /// <summary>
    /// Preserves the original spacing of elements.
    /// </summary>
    Preserve,

    /// <summary>
    /// Removes multiple empty lines between elements.
    /// </summary>
    NormalizeEmptyLines,

    /// <summary>
    /// Removes empty lines between elements.
    /// </summary>
    RemoveEmptyLines

  }

}
