/*
 * Builds the context for one element from an XmlTagInfo. It first merges the tag's own namespace
 * declarations into the caller's dictionary, then resolves the element's prefix against it, then
 * creates an AttributeContext for each attribute name with that same dictionary. The caller's
 * dictionary is changed in place. If one map is passed down through nested elements, outer
 * declarations carry inward and inner ones replace them. Because the merge comes first, a
 * declaration on a tag already applies to that tag's own name and attributes.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

internal class ElementContext : IXmlElementContext
{
	/// <summary>
	/// Created on first use by the Attributes getter, so it is null until something reads
	/// Attributes.
	/// </summary>
	private Dictionary<XmlQualifiedName, IXmlAttributeContext> m_dcAttributes;
	public IAstNode AstNode
	{
		get;
		private set;
	}
	public IDictionary<XmlQualifiedName, IXmlAttributeContext> Attributes
	{
		get
		{
			if (this.m_dcAttributes == null)
			{
				this.m_dcAttributes = new Dictionary<XmlQualifiedName, IXmlAttributeContext>();
			}
			return this.m_dcAttributes;
		}
	}
	public TextSnapshotRange? EndTagSnapshotRange
	{
		get;
		private set;
	}
	public string Name
	{
		get
		{
			XmlQualifiedName qualifiedName = this.QualifiedName;
			if (qualifiedName == null)
			{
				return null;
			}
			return qualifiedName.Name;
		}
	}
	public string Namespace
	{
		get
		{
			XmlQualifiedName qualifiedName = this.QualifiedName;
			if (qualifiedName == null)
			{
				return null;
			}
			return qualifiedName.Namespace;
		}
	}
	public string NamespacePrefix
	{
		get;
		private set;
	}
	public XmlQualifiedName QualifiedName
	{
		get;
		private set;
	}
	public XmlSchemaElement SchemaElement
	{
		get;
		internal set;
	}
	public TextSnapshotRange StartTagNameSnapshotRange
	{
		get;
		private set;
	}
	public ElementContext(XmlTagInfo tagInfo, Dictionary<string, string> namespaceDeclarations)
	{
		string namespaceUri;
		if (tagInfo == null)
		{
			throw new ArgumentNullException("tagInfo");
		}
		if (namespaceDeclarations == null)
		{
			throw new ArgumentNullException("namespaceDeclarations");
		}
		this.AstNode = tagInfo.AstNode;
		this.EndTagSnapshotRange = tagInfo.EndTagRange;
		this.NamespacePrefix = tagInfo.Prefix;
		if (tagInfo.Namespaces != null)
		{
			// The indexer assignment replaces an earlier URI for the same prefix instead of
			// throwing on a duplicate key.
			foreach (KeyValuePair<string, string> declaration in tagInfo.Namespaces)
			{
				namespaceDeclarations[declaration.Key] = declaration.Value;
			}
		}
		string namespacePrefix = tagInfo.Prefix;
		// Unlike attributes, an unprefixed element always looks up the empty-string key. If the
		// map holds an entry under that key, the element takes it as its namespace.
		string prefix = (namespacePrefix != null ? namespacePrefix : string.Empty);
		namespaceDeclarations.TryGetValue(prefix, out namespaceUri);
		this.QualifiedName = new XmlQualifiedName(tagInfo.LocalName, namespaceUri);
		this.StartTagNameSnapshotRange = tagInfo.NameRange;
		if (tagInfo.AttributeNames != null && tagInfo.AttributeNames.Count > 0)
		{
			foreach (PrefixedName attributeName in tagInfo.AttributeNames)
			{
				AttributeContext attributeContext = new AttributeContext(attributeName, this, namespaceDeclarations);
				// Attributes are keyed by qualified name. If two attributes resolve to the same
				// name and namespace, the later one overwrites the earlier.
				this.Attributes[attributeContext.QualifiedName] = attributeContext;
			}
		}
	}
	public override string ToString()
	{
		return string.Concat("[Element:", this.Name, "]");
	}
}
