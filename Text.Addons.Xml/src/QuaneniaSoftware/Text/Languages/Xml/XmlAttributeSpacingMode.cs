using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Specifies the possible attribute spacing modes for formatting XML elements.
  /// </summary>
  public enum XmlAttributeSpacingMode {

    /// <summary>
    /// Preserves the original spacing of attributes.
    /// </summary>
    Preserve,

    /// <summary>
    /// Consolidates each attribute onto one line separated by a single space.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Whitespace")]
    NormalizeWhitespace,

    /// <summary>
    /// Places attributes onto separate lines while preserving the original spacing relative to
    /// the element tag.
    /// </summary>
    SeparateLines

  }

}
