namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents a provider capable of supplying the Xml classification types.
  /// </summary>
  public interface IXmlClassificationTypeProvider {

    /// <summary>
    /// Gets the XML entity <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML entity <see cref="IClassificationType"/>.</value>
    IClassificationType XmlEntity { get; }

    /// <summary>
    /// Gets the XML delimiter <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML delimiter <see cref="IClassificationType"/>.</value>
    IClassificationType XmlDelimiter { get; }

    /// <summary>
    /// Gets the XML element name <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML element name <see cref="IClassificationType"/>.</value>
    IClassificationType XmlName { get; }

    /// <summary>
    /// Gets the XML attribute name <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML attribute name <see cref="IClassificationType"/>.</value>
    IClassificationType XmlAttribute { get; }

    /// <summary>
    /// Gets the XML attribute value <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML attribute value <see cref="IClassificationType"/>.</value>
    IClassificationType XmlAttributeValue { get; }

    /// <summary>
    /// Gets the XML comment <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML comment <see cref="IClassificationType"/>.</value>
    IClassificationType XmlComment { get; }

    /// <summary>
    /// Gets the XML processing instruction <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML processing instruction <see cref="IClassificationType"/>.</value>
    IClassificationType XmlProcessingInstruction { get; }

    /// <summary>
    /// Gets the XML declaration <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The XML declaration <see cref="IClassificationType"/>.</value>
    IClassificationType XmlDeclaration { get; }

    /// <summary>
    /// Gets the CDATA section <see cref="IClassificationType"/>.
    /// </summary>
    /// <value>The CDATA section <see cref="IClassificationType"/>.</value>
    IClassificationType XmlCDataSection { get; }

  }

}
