using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents the context of an XML element.
  /// </summary>
  public interface IXmlElementContext {

    /// <summary>
    /// Gets the <see cref="IAstNode"/> representing the element.
    /// </summary>
    /// <value>The <see cref="IAstNode"/> representing the element.</value>
    IAstNode AstNode { get; }

    /// <summary>
    /// Gets the dictionary of attribute name-value pairs.
    /// </summary>
    /// <value>The dictionary of attribute name-value pairs.</value>
    IDictionary<XmlQualifiedName, IXmlAttributeContext> Attributes { get; }
    
    /// <summary>
    /// Gets the <see cref="TextSnapshotRange"/> affected by the element end tag, or <c>null</c> if the tag has not been discovered.
    /// </summary>
    /// <value>A <see cref="TextSnapshotRange"/>, or <c>null</c> if the tag has not been discovered.</value>
    TextSnapshotRange? EndTagSnapshotRange { get; }

    /// <summary>
    /// Gets the element name.
    /// </summary>
    /// <value>The element name.</value>
    string Name { get; }

    /// <summary>
    /// Gets the element namespace.
    /// </summary>
    /// <value>The element namespace.</value>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
    string Namespace { get; }

    /// <summary>
    /// Gets the element namespace prefix.
    /// </summary>
    /// <value>The element namespace prefix.</value>
    string NamespacePrefix { get; }

    /// <summary>
    /// Gets the schema <see cref="XmlQualifiedName"/>.
    /// </summary>
    /// <value>The schema <see cref="XmlQualifiedName"/>.</value>
    XmlQualifiedName QualifiedName { get; }

    /// <summary>
    /// Gets the corresponding <see cref="XmlSchemaElement"/> or <c>null</c> if one could not be located.
    /// </summary>
    /// <value>The corresponding <see cref="XmlSchemaElement"/>.</value>
    XmlSchemaElement SchemaElement { get; }

    /// <summary>
    /// Gets the <see cref="TextSnapshotRange"/> affected by the element name in the start tag.
    /// </summary>
    /// <value>A <see cref="TextSnapshotRange"/>.</value>
    TextSnapshotRange StartTagNameSnapshotRange { get; }

  }

}
