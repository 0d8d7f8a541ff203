/*
 * Describes one attribute name found in a tag and ties it to the element context that owns it. The
 * constructor checks its arguments, copies the name's range and prefix, and resolves the prefix
 * against the caller's prefix-to-URI map to build QualifiedName. Name and Namespace are read
 * through QualifiedName.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

internal class AttributeContext : IXmlAttributeContext
{
	public IXmlElementContext Element
	{
		get;
		private set;
	}
	public string Name
	{
		get
		{
			XmlQualifiedName qualifiedName = this.QualifiedName;
			// QualifiedName has an internal setter and could be set to null later, so Name and
			// Namespace return null rather than throw.
			if (qualifiedName == null)
			{
				return null;
			}
			return qualifiedName.Name;
		}
	}
	public TextSnapshotRange NameSnapshotRange
	{
		get;
		private set;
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
		internal set;
	}
	public XmlSchemaAttribute SchemaAttribute
	{
		get;
		internal set;
	}
	public AttributeContext(PrefixedName xmlAttribute, IXmlElementContext xmlElementContext, Dictionary<string, string> namespaceDeclarations)
	{
		string namespaceUri = null;
		if (xmlAttribute == null)
		{
			throw new ArgumentNullException("xmlAttribute");
		}
		if (xmlElementContext == null)
		{
			throw new ArgumentNullException("xmlElementContext");
		}
		if (namespaceDeclarations == null)
		{
			throw new ArgumentNullException("namespaceDeclarations");
		}
		this.Element = xmlElementContext;
		this.NameSnapshotRange = xmlAttribute.Range;
		this.NamespacePrefix = xmlAttribute.Prefix;
		string namespacePrefix = xmlAttribute.Prefix;
		// An unprefixed attribute skips the lookup and keeps a null namespace, so it does not take
		// a default-namespace entry from the map. A prefix with no entry also leaves namespaceUri
		// null, because TryGetValue sets its out value to default when the key is missing.
		string prefix = (namespacePrefix != null ? namespacePrefix : string.Empty);
		if (prefix.Length > 0)
		{
			namespaceDeclarations.TryGetValue(prefix, out namespaceUri);
		}
		// XmlQualifiedName stores a null namespace as the empty string.
		this.QualifiedName = new XmlQualifiedName(xmlAttribute.LocalName, namespaceUri);
	}
	public override string ToString()
	{
		return string.Concat("[Attribute:", this.Name, "]");
	}
}
