using QuaneniaSoftware.Text.Parsing.LLParser;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

  /// <summary>
  /// Represents special parsed data for the XML parser.
  /// </summary>
  public interface IXmlParseData : ILLParseData {

    /// <summary>
    /// Gets whether the XML is well-formed.
    /// </summary>
    /// <value>Whether the XML is well-formed.</value>
    bool IsWellFormed { get; }

  }

}
