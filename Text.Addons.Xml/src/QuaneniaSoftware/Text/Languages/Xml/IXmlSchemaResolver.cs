using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents a service that can resolve schema information from a parsed fragment of an XML document.
  /// </summary>
  public interface IXmlSchemaResolver {

    /// <summary>
    /// Gets or sets the default namespace.
    /// </summary>
    string DefaultNamespace { get; set; }

    /// <summary>
    /// Returns a single child schema element within the parent schema element matching the qualified name specified.
    /// </summary>
    /// <param name="parentElement">An <see cref="XmlSchemaElement"/> representing a parent element.</param>
    /// <param name="name">An <see cref="XmlQualifiedName"/> representing the element to retrieve.</param>
    /// <returns>An <see cref="XmlSchemaElement"/>, or <c>null</c> if no element is found.</returns>
    XmlSchemaElement GetChildSchemaElement(XmlSchemaElement parentElement, XmlQualifiedName name);

    /// <summary>
    /// Returns an <see cref="IEnumerable{T}"/> of child schema elements within the specified parent schema element.
    /// </summary>
    /// <param name="parentElement">An <see cref="XmlSchemaElement"/> representing a parent element.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of child schema elements.</returns>
    IEnumerable<XmlSchemaElement> GetChildSchemaElements(XmlSchemaElement parentElement);

    /// <summary>
    /// Returns the documentation for the specific source.
    /// </summary>
    /// <param name="source">The source type to retrieve the documentation for.</param>
    /// <returns>The documentation string.</returns>
    string GetDocumentation(XmlSchemaAnnotated source);

    /// <summary>
    /// Returns an <see cref="XmlSchemaElement"/> representing the element with the specified qualified name.
    /// </summary>
    /// <param name="name">An <see cref="XmlQualifiedName"/> representing the element to retrieve.</param>
    /// <returns>An <see cref="XmlSchemaElement"/>, or <c>null</c> if no element is found.</returns>
    XmlSchemaElement GetGlobalSchemaElement(XmlQualifiedName name);

    /// <summary>
    /// Returns an <see cref="IEnumerable{T}"/> of all global schema elements.
    /// </summary>
    /// <returns>An <see cref="IEnumerable{T}"/> of all global schema elements.</returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    IEnumerable<XmlSchemaElement> GetGlobalSchemaElements();

    /// <summary>
    /// Returns an <see cref="IEnumerable{T}"/> of all attributes for the <see cref="XmlSchemaElement"/> specified.
    /// </summary>
    /// <param name="parentElement">An <see cref="XmlSchemaElement"/> element instance.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of all <see cref="XmlSchemaAttribute"/> objects.</returns>
    IEnumerable<XmlSchemaAttribute> GetSchemaAttributes(XmlSchemaElement parentElement);

    /// <summary>
    /// Resolves the schema attribute for the specified raw attribute (for instance, if the <see cref="XmlSchemaAttribute"/>
    /// is a reference as opposed to a qualified name).
    /// </summary>
    /// <param name="attribute">The <see cref="XmlSchemaAttribute"/> to resolve.</param>
    /// <returns>An <see cref="XmlSchemaAttribute"/>, or <c>null</c> if no element is found.</returns>
    /// <remarks>If the attribute is unresolved, the original instance is returned.</remarks>
    XmlSchemaAttribute ResolveSchemaAttribute(XmlSchemaAttribute attribute);

    /// <summary>
    /// Gets or sets the <see cref="XmlSchemaSet"/> in use.
    /// </summary>
    XmlSchemaSet SchemaSet { get; set; }

  }

}
