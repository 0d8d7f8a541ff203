using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents the context of an XML attribute.
  /// </summary>
  public interface IXmlAttributeContext {

    /// <summary>
    /// Gets the parent <see cref="IXmlElementContext"/>.
    /// </summary>
    /// <value>The parent <see cref="IXmlElementContext"/>.</value>
    IXmlElementContext Element { get; }

    /// <summary>
    /// Gets the attribute name.
    /// </summary>
    /// <value>The attribute name.</value>
    string Name { get; }

    /// <summary>
    /// Gets the name <see cref="TextSnapshotRange"/>.
    /// </summary>
    /// <value>The name <see cref="TextSnapshotRange"/>.</value>
    TextSnapshotRange NameSnapshotRange { get; }

    /// <summary>
    /// Gets the attribute namespace.
    /// </summary>
    /// <value>The attribute namespace.</value>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
    string Namespace { get; }

    /// <summary>
    /// Gets the attribute namespace prefix.
    /// </summary>
    /// <value>The attribute namespace prefix.</value>
    string NamespacePrefix { get; }

    /// <summary>
    /// Gets the schema <see cref="XmlQualifiedName"/>.
    /// </summary>
    /// <value>The schema <see cref="XmlQualifiedName"/>.</value>
    XmlQualifiedName QualifiedName { get; }

    /// <summary>
    /// Gets the corresponding <see cref="XmlSchemaAttribute"/> or <c>null</c> if one could not be located.
    /// </summary>
    /// <value>The corresponding <see cref="XmlSchemaAttribute"/>.</value>
    XmlSchemaAttribute SchemaAttribute { get; }

  }

}
