using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// Represents a class that resolves <see cref="T:System.Xml.Schema.XmlSchema"/> constructs.
	/// </summary>
	public class XmlSchemaResolver : IXmlSchemaResolver {

    private XmlSchemaSet _schemaSet;
    private Dictionary<XmlQualifiedName, QualifiedElementSet> _substitutionElements;
    private string _defaultSchemaNamespace;

    #region InitializeSchemaSet

    /// <summary>
    /// Initializes the <see cref="P:SchemaSet"/> property.
    /// </summary>
    private void InitializeSchemaSet() {
      if (_schemaSet == null)
        return;

      if (!_schemaSet.IsCompiled) {
        _schemaSet.Compile();
        _substitutionElements = null;
      }

      if (_substitutionElements != null)
        return;

      _substitutionElements = new Dictionary<XmlQualifiedName, QualifiedElementSet>();

      if (_schemaSet.GlobalElements == null)
        return;

      foreach (XmlSchemaElement element in _schemaSet.GlobalElements.Values) {
        if (element.SubstitutionGroup == null || element.SubstitutionGroup.IsEmpty)
          continue;

        QualifiedElementSet list;

        if (!_substitutionElements.TryGetValue(element.SubstitutionGroup, out list))
          _substitutionElements[element.SubstitutionGroup] = list = new QualifiedElementSet(element.SubstitutionGroup);

        XmlSchemaElement particle = ResolveSchemaElement(element);
        
        // Include the element in the substitution group's child elements only if it's not abstract.
        if (!particle.IsAbstract)
          list.Add(particle);
      }

    }
    #endregion
    
    #region AddChildElements
    
    /// <summary>
    /// Adds child elements to the specified list.
    /// </summary>
    /// <param name="particle">The <see cref="XmlSchemaParticle"/> from which to get the child elements.</param>
    /// <param name="collection">The collection to add to.</param>
    /// <param name="targetNamespace">The targetNamespace of the parent <see cref="XmlSchemaElement"/>.</param>
    private void AddChildElements(XmlSchemaParticle particle, HashSet<XmlSchemaElement> collection, string targetNamespace) {
      XmlSchemaElement element = particle as XmlSchemaElement;
      if (element != null) {
        element = ResolveSchemaElement(element);
        if (!element.IsAbstract)
          collection.Add(element);

        // Add the elements of the element's substitution group
        if (_substitutionElements == null)
          return;

        QualifiedElementSet list;

        if (!_substitutionElements.TryGetValue(element.QualifiedName, out list))
          return;

        foreach (XmlSchemaElement item in list)
          collection.Add(item);

        return;
      }

      // Handle child group
      XmlSchemaGroupBase group = particle as XmlSchemaGroupBase;
      if (group != null) {
        foreach (XmlSchemaObject child in group.Items) {
          XmlSchemaParticle childParticle = child as XmlSchemaParticle;
          if (childParticle != null)
            this.AddChildElements(childParticle, collection, targetNamespace);
        }
        return;
      }

      // Handle xsd:any tag
      XmlSchemaAny any = particle as XmlSchemaAny;
      if (any != null) {
        NamespaceConstraint namespaceConstraint = new NamespaceConstraint(any.Namespace, targetNamespace);
        HashSet<XmlSchemaElement> anyElements = GetAnyElements(namespaceConstraint);
        collection.UnionWith(anyElements);
      }

    }
    #endregion
    
    #region GetGlobalSchemaElement(name, namespaceConstraint)

    /// <summary>
    /// Returns the <see cref="XmlSchemaElement"/> having the specified qualified name.
    /// </summary>
    /// <param name="name">An <see cref="XmlQualifiedName"/> indicating the name of the element to return.</param>
    /// <param name="namespaceConstraint">A <see cref="NamespaceConstraint"/> that filters the namespaces of the elements, or <see langword="null"/> for all elements.</param>
    /// <returns>
    ///   An <see cref="XmlSchemaElement"/> having the specified qualified name if found; otherwise, <see langword="null"/>.
    /// </returns>
    private XmlSchemaElement GetGlobalSchemaElement(XmlQualifiedName name, NamespaceConstraint namespaceConstraint) {
      if (name == null)
        throw new ArgumentNullException("name");

      IEnumerable<XmlSchemaElement> elements = GetAnyElements(namespaceConstraint);
      if (elements == null)
        return null;

      XmlSchemaElement result = null;

      foreach (XmlSchemaElement element in elements)
        if (element.QualifiedName == name) {
          result = element;
          break;
        }

      return result;
    }
    #endregion

    /// <summary>
    /// Returns the non-abstract global elements allowed by the specified namespace constraint.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    private HashSet<XmlSchemaElement> GetAnyElements(NamespaceConstraint namespaceConstraint) {
      HashSet<XmlSchemaElement> result = new HashSet<XmlSchemaElement>();

      XmlSchemaSet schemas = this.SchemaSet;
      if (schemas != null && schemas.GlobalElements != null)
        foreach (XmlSchemaElement element in schemas.GlobalElements.Values) {
          if (element.IsAbstract)
            continue;

          if (namespaceConstraint == null || namespaceConstraint.Allows(element.QualifiedName.Namespace))
            result.Add(element);
        }

      return result;
    }

    /// <summary>
    /// Resolves a schema element particle.
    /// </summary>
    /// <returns>
    ///   The actual element, if <c>particle</c> has a ref, otherwise, <c>particle</c> itself.
    /// </returns>
    private XmlSchemaElement ResolveSchemaElement(XmlSchemaElement particle) {
      if (particle != null && particle.RefName != null) {
        // Read the set itself: a reference may name an abstract element, which the element listings leave out
        XmlSchemaElement result = (_schemaSet != null ? _schemaSet.GlobalElements[particle.RefName] as XmlSchemaElement : null);
        if (result != null)
          return result;
      }

      return particle;
    }

    /// <summary>
    /// Creates the settings of a schema reader that resolves no external resources.
    /// </summary>
    /// <returns>The <see cref="T:System.Xml.XmlReaderSettings"/> to read a schema with.</returns>
    private static XmlReaderSettings CreateReaderSettings() {
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.DtdProcessing = DtdProcessing.Parse;
      settings.XmlResolver = null;
      return settings;
    }

    /// <summary>
    /// Reads an <see cref="T:System.Xml.Schema.XmlSchema"/> from the specified <see cref="T:System.IO.Stream"/> without resolving external resources.
    /// </summary>
    /// <param name="stream">A <see cref="T:System.IO.Stream"/> to the XML Schema Definition Language (XSD) document.</param>
    /// <returns>The <see cref="T:System.Xml.Schema.XmlSchema"/> that was read.</returns>
    private static XmlSchema ReadSchema(Stream stream) {
      using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
        return XmlSchema.Read(reader, null);
    }

    /// <summary>
    /// Reads an <see cref="T:System.Xml.Schema.XmlSchema"/> from the specified <see cref="T:System.IO.TextReader"/> without resolving external resources.
    /// </summary>
    /// <param name="textReader">A <see cref="T:System.IO.TextReader"/> to the XML Schema Definition Language (XSD) document.</param>
    /// <returns>The <see cref="T:System.Xml.Schema.XmlSchema"/> that was read.</returns>
    private static XmlSchema ReadSchema(TextReader textReader) {
      using (XmlReader reader = XmlReader.Create(textReader, CreateReaderSettings()))
        return XmlSchema.Read(reader, null);
    }

    #region IXmlSchemaResolver Implementation

    /// <summary>
    /// Adds (overwrites) the specified <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache.
    /// </summary>
    /// <param name="schema">The <see cref="T:System.Xml.Schema.XmlSchema"/> to add.</param>
    public void AddSchema(XmlSchema schema) {
      if (schema == null)
        throw new ArgumentNullException("schema");

      if (_schemaSet == null)
        _schemaSet = new XmlSchemaSet();

      _schemaSet.Add(schema);
    }
    
    /// <summary>
    /// Adds (overwrites) an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified file.
    /// </summary>
    /// <param name="path">A string specifying the path to the XML Schema Definition Language (XSD) file.</param>
    public void AddSchemaFromFile(string path) {
      if (path == null)
        throw new ArgumentNullException("path");

      using (FileStream stream = File.OpenRead(path))
        AddSchema(ReadSchema(stream));
    }
    
    /// <summary>
    /// Adds (overwrites) an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified <see cref="T:System.IO.Stream"/>.
    /// </summary>
    /// <param name="stream">A <see cref="T:System.IO.Stream"/> to the XML Schema Definition Language (XSD) document.</param>
    public void AddSchemaFromStream(Stream stream) {
      if (stream == null)
        throw new ArgumentNullException("stream");

      AddSchema(ReadSchema(stream));
    }
    
    /// <summary>
    /// Adds (overwrites) an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified string.
    /// </summary>
    /// <param name="schemaData">A string of data making up the contents of an XML Schema Definition Language (XSD) document.</param>
    public void AddSchemaFromString(string schemaData) {
      if (schemaData == null)
        throw new ArgumentNullException("schemaData");

      // the string is read as text: an encoding that its XML declaration names is not the encoding of bytes
      using (StringReader reader = new StringReader(schemaData))
        AddSchema(ReadSchema(reader));
    }

    /// <summary>
    /// Gets or sets the default namespace used for unqualified names.
    /// </summary>
    /// <value>The default namespace to use.</value>
    public string DefaultNamespace {
      get { return _defaultSchemaNamespace; }
      set { _defaultSchemaNamespace = value; }
    }
    
    /// <summary>
    /// Gets a particular child <see cref="T:System.Xml.Schema.XmlSchemaElement"/> given a parent .
    /// </summary>
    /// <param name="parentElement">The parent <see cref="T:System.Xml.Schema.XmlSchemaElement"/>.</param>
    /// <param name="name">An <see cref="T:System.Xml.XmlQualifiedName"/> indicating the name of the element to return.</param>
    /// <returns>
    ///   An <see cref="T:System.Xml.Schema.XmlSchemaElement"/> having the specified qualified name if found; otherwise, <see langword="null"/>.
    /// </returns>
    public XmlSchemaElement GetChildSchemaElement(XmlSchemaElement parentElement, XmlQualifiedName name) {
      if (parentElement == null)
        throw new ArgumentNullException("parentElement");

      if (name == null)
        throw new ArgumentNullException("name");

      foreach (XmlSchemaElement element in GetChildSchemaElements(parentElement))
        if (element.QualifiedName == name)
          return element;

      return null;
    }
    
    /// <summary>
    /// Returns a listing of all child <see cref="T:System.Xml.Schema.XmlSchemaElement"/> objects given a parent.
    /// </summary>
    /// <param name="parentElement">The parent <see cref="T:System.Xml.Schema.XmlSchemaElement"/>.</param>
    /// <returns>
    ///   A listing of all child <see cref="T:System.Xml.Schema.XmlSchemaElement"/> objects.
    /// </returns>
    public IEnumerable<XmlSchemaElement> GetChildSchemaElements(XmlSchemaElement parentElement) {
      if (parentElement == null)
        throw new ArgumentNullException("parentElement");

      HashSet<XmlSchemaElement> result = new HashSet<XmlSchemaElement>();

      XmlSchemaComplexType type = parentElement.ElementSchemaType as XmlSchemaComplexType;
      if (type != null && type.ContentTypeParticle != null) {
        AddChildElements(type.ContentTypeParticle, result, parentElement.QualifiedName.Namespace);
      }

      return result;
    }
    
    /// <summary>
    /// Returns the documentation for the specified <see cref="T:System.Xml.Schema.XmlSchemaAnnotated"/>.
    /// </summary>
    /// <param name="source">The <see cref="T:System.Xml.Schema.XmlSchemaAnnotated"/> source.</param>
    /// <returns>
    ///   The documentation for the specified <see cref="T:System.Xml.Schema.XmlSchemaAnnotated"/>, or an empty string if not found.
    /// </returns>
    public virtual string GetDocumentation(XmlSchemaAnnotated source) {
      if (source == null)
        throw new ArgumentNullException("source");

      StringBuilder result = new StringBuilder();

      if (source.Annotation != null)
        foreach (XmlSchemaObject item in source.Annotation.Items) {
          XmlSchemaDocumentation documentation = item as XmlSchemaDocumentation;
          if (documentation == null)
            continue;

          XmlNode[] markup = documentation.Markup;
          for (int index = 0; index < markup.Length; ++index) {
            XmlNode node = markup[index];
            if (node == null || string.IsNullOrEmpty(node.InnerText))
              continue;

            result.Append(node.InnerText.Trim() + Environment.NewLine);
          }
        }

      return result.ToString();
    }

    /// <summary>
    /// Returns the global <see cref="T:System.Xml.Schema.XmlSchemaElement"/> having the specified qualified name.
    /// </summary>
    /// <param name="name">An <see cref="T:System.Xml.XmlQualifiedName"/> indicating the name of the element to return.</param>
    /// <returns>
    ///   An <see cref="T:System.Xml.Schema.XmlSchemaElement"/> having the specified qualified name if found; otherwise, <see langword="null"/>.
    /// </returns>
    public XmlSchemaElement GetGlobalSchemaElement(XmlQualifiedName name) {
      return GetGlobalSchemaElement(name, null);
    }

    /// <summary>
    /// Returns all non-abstract global <see cref="T:System.Xml.Schema.XmlSchemaElement"/> objects.
    /// </summary>
    /// <returns>
    ///   A listing of all non-abstract global <see cref="T:System.Xml.Schema.XmlSchemaElement"/> objects.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    public IEnumerable<XmlSchemaElement> GetGlobalSchemaElements() {
      return GetAnyElements(null);
    }
    
    /// <summary>
    /// Returns all <see cref="T:System.Xml.Schema.XmlSchemaAttribute"/> objects given a parent element.
    /// </summary>
    /// <param name="parentElement">The parent <see cref="T:System.Xml.Schema.XmlSchemaElement"/>.</param>
    /// <returns>
    ///   A listing of all child <see cref="T:System.Xml.Schema.XmlSchemaAttribute"/> objects.
    /// </returns>
    public IEnumerable<XmlSchemaAttribute> GetSchemaAttributes(XmlSchemaElement parentElement) {
      if (parentElement == null)
        throw new ArgumentNullException("parentElement");

      List<XmlSchemaAttribute> result = new List<XmlSchemaAttribute>();

      XmlSchemaComplexType type = parentElement.ElementSchemaType as XmlSchemaComplexType;
      if (type == null)
        return result;
      
      foreach(XmlSchemaObject obj in type.AttributeUses.Values) {
        XmlSchemaAttribute att = obj as XmlSchemaAttribute;
        if (att != null) {
          result.Add(ResolveSchemaAttribute(att));
        }
      }

      return result;
    }
    
    /// <summary>
    /// Returns the content type for the specified schema element.
    /// </summary>
    /// <param name="element">The <see cref="T:System.Xml.Schema.XmlSchemaElement"/> from which to get the content type.</param>
    /// <returns>The content type for the specified schema element.</returns>
    public static XmlSchemaContentType GetSchemaElementContentType(XmlSchemaElement element) {
      if (element == null)
        throw new ArgumentNullException("element");

      XmlSchemaType elementSchemaType = element.ElementSchemaType;

      if (elementSchemaType == null || elementSchemaType.IsMixed)
        return XmlSchemaContentType.Mixed;

      XmlSchemaComplexType complexType = elementSchemaType as XmlSchemaComplexType;
      if (complexType != null)
        return complexType.ContentType;

      return XmlSchemaContentType.TextOnly;
    }

    /// <summary>
    /// Returns a collection of facets that apply to the schema element content.
    /// </summary>
    /// <param name="element">The <see cref="T:System.Xml.Schema.XmlSchemaElement"/> from which to get the content.</param>
    /// <returns>A collection of facets that apply to the schema element content.</returns>
    public static IEnumerable<XmlSchemaFacet> GetSchemaElementContentFacets(XmlSchemaElement element) {
      if (element == null)
        throw new ArgumentNullException("element");

      List<XmlSchemaFacet> list = new List<XmlSchemaFacet>();

      XmlSchemaSimpleType type = element.ElementSchemaType as XmlSchemaSimpleType;
      if (type == null)
        return list;

      XmlSchemaSimpleTypeRestriction restriction = type.Content as XmlSchemaSimpleTypeRestriction;
      if (restriction == null)
        return list;

      foreach (XmlSchemaFacet facet in restriction.Facets)
        list.Add(facet);

      return list;
    }
    
    /// <summary>
    /// Loads an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache.
    /// </summary>
    /// <param name="schema">The <see cref="T:System.Xml.Schema.XmlSchema"/> to add.</param>
    public void LoadSchema(XmlSchema schema) {
      this.SchemaSet = null;
      this.AddSchema(schema);
    }
    
    /// <summary>
    /// Loads an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified file.
    /// </summary>
    /// <param name="path">A string specifying the path to the XML Schema Definition Language (XSD) file.</param>
    public void LoadSchemaFromFile(string path) {
      this.SchemaSet = null;
      this.AddSchemaFromFile(path);
    }
    
    /// <summary>
    /// Loads an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified <see cref="T:System.IO.Stream"/>.
    /// </summary>
    /// <param name="stream">A <see cref="T:System.IO.Stream"/> to the XML Schema Definition Language (XSD) document.</param>
    public void LoadSchemaFromStream(Stream stream) {
      this.SchemaSet = null;
      this.AddSchemaFromStream(stream);
    }

    /// <summary>
    /// Loads an <see cref="T:System.Xml.Schema.XmlSchema"/> to the cache from the specified string.
    /// </summary>
    /// <param name="schemaData">A string of data making up the contents of an XML Schema Definition Language (XSD) document.</param>
    public void LoadSchemaFromString(string schemaData) {
      this.SchemaSet = null;
      this.AddSchemaFromString(schemaData);
    }
    
    /// <summary>
    /// Resolves a schema attribute particle.
    /// </summary>
    /// <param name="attribute">The <see cref="T:System.Xml.Schema.XmlSchemaAttribute"/> to resolve.</param>
    /// <returns>
    ///   The actual <see cref="T:System.Xml.Schema.XmlSchemaAttribute"/>, if <c>attribute</c> has a ref, otherwise, <c>attribute</c> itself.
    /// </returns>
    public XmlSchemaAttribute ResolveSchemaAttribute(XmlSchemaAttribute attribute) {
      if (attribute != null && attribute.RefName != null) {
        XmlSchemaSet s = this.SchemaSet;
        if (s != null && s.GlobalAttributes != null) {
          XmlSchemaAttribute result = s.GlobalAttributes[attribute.RefName] as XmlSchemaAttribute;
          if (result != null)
            return result;
        }
      }

      return attribute;
    }

    /// <summary>
    /// Gets the collection of <see cref="T:System.Xml.Schema.XmlSchema"/> objects.
    /// </summary>
    /// <value>The collection of <see cref="T:System.Xml.Schema.XmlSchema"/> objects.</value>
    public XmlSchemaSet SchemaSet {
      get {
        InitializeSchemaSet();

        return _schemaSet;
      }
      set {
        _schemaSet = value;
        _substitutionElements = null;
      }
    }
    #endregion

  }

}
