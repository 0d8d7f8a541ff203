using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents a particular context within an XML file.
  /// </summary>
  public interface IXmlContext {

    /// <summary>
    /// Gets the ordered list of open <see cref="IXmlElementContext"/> objects to the current context.
    /// </summary>
    /// <value>The ordered list of open <see cref="IXmlElementContext"/> objects to the current context..</value>
    IList<IXmlElementContext> ElementHierarchy { get; }

    /// <summary>
    /// Gets the <see cref="TextSnapshotRange"/> that was used to initialize the context.
    /// </summary>
    /// <value>The <see cref="TextSnapshotRange"/> that was used to initialize the context.</value>
    Nullable<TextSnapshotRange> InitializationSnapshotRange { get; }

    /// <summary>
    /// Gets a dictionary of all namespace declarations as a key/value pair.
    /// </summary>
    /// <value>A dictionary of all namespace declarations as a key/value pair.</value>
    IDictionary<string, string> NamespaceDeclarations { get; }

    /// <summary>
    /// Gets the <see cref="IXmlSchemaResolver"/> in use.
    /// </summary>
    /// <value>The <see cref="IXmlSchemaResolver"/> used to get schema information.</value>
    IXmlSchemaResolver SchemaResolver { get; }

    /// <summary>
    /// Gets the <see cref="TextSnapshotOffset"/> of the <see cref="ITextSnapshot"/>.
    /// </summary>
    /// <value>The <see cref="TextSnapshotOffset"/> that was used to initialize the context.</value>
    TextSnapshotOffset SnapshotOffset { get; }

    /// <summary>
    /// Gets the <see cref="IXmlAttributeContext"/> targeted by the current context, or <c>null</c> if no attribute is targeted.
    /// </summary>
    /// <value>The <see cref="IXmlAttributeContext"/> targeted by the current context, or <c>null</c> if no attribute is targeted.</value>
    IXmlAttributeContext TargetAttribute { get; }

    /// <summary>
    /// Gets the <see cref="IXmlElementContext"/> targeted by the current context, or <c>null</c> if no element is targeted.
    /// </summary>
    /// <value>The <see cref="IXmlElementContext"/> targeted by the current context, or <c>null</c> if no element is targeted.</value>
    IXmlElementContext TargetElement { get; }

    /// <summary>
    /// Gets the <see cref="XmlContextType"/>.
    /// </summary>
    /// <value>The <see cref="XmlContextType"/>, which indicates the type of context.</value>
    XmlContextType Type { get; }

  }

}
