/*
 * Holds the XML context found at a text offset: its type, element hierarchy, target element and
 * attribute, namespace declarations and schema resolver. The constructor fixes only the offset and
 * resolver and starts Type at None. The remaining properties are filled in later through internal
 * setters.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using System;
using System.Collections.Generic;
using System.Linq;

internal class XmlParseContext : IXmlContext
{
	public IList<IXmlElementContext> ElementHierarchy
	{
		get;
		internal set;
	}
	public TextSnapshotRange? InitializationSnapshotRange
	{
		get;
		internal set;
	}
	public IDictionary<string, string> NamespaceDeclarations
	{
		get;
		internal set;
	}
	public IXmlSchemaResolver SchemaResolver
	{
		get;
		private set;
	}
	public TextSnapshotOffset SnapshotOffset
	{
		get;
		private set;
	}
	public IXmlAttributeContext TargetAttribute
	{
		get;
		internal set;
	}
	public IXmlElementContext TargetElement
	{
		get;
		internal set;
	}
	public XmlContextType Type
	{
		get;
		internal set;
	}
	public XmlParseContext(TextSnapshotOffset snapshotOffset, IXmlSchemaResolver schemaResolver)
	{
		// A deleted offset is rejected, reported as ArgumentNullException.
		if (snapshotOffset.IsDeleted)
		{
			throw new ArgumentNullException("snapshotOffset");
		}
		this.SnapshotOffset = snapshotOffset;
		this.SchemaResolver = schemaResolver;
		this.Type = XmlContextType.None;
	}
	/// <summary>
	/// Equality ignores SnapshotOffset, the hierarchy and the targets, and compares the resolver by
	/// reference. Two contexts at different offsets with the same initialization range, resolver
	/// and type therefore compare equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		XmlParseContext xmlContext = obj as XmlParseContext;
		if (xmlContext != null)
		{
			return xmlContext.InitializationSnapshotRange == this.InitializationSnapshotRange
				&& xmlContext.SchemaResolver == this.SchemaResolver
				&& xmlContext.Type == this.Type;
		}
		return false;
	}
	public override int GetHashCode()
	{
		// Only Type and InitializationSnapshotRange feed the hash. Both are part of Equals, so
		// equal contexts get equal hashes.
		return this.Type.GetHashCode() ^ this.InitializationSnapshotRange.GetHashCode();
	}
	public override string ToString()
	{
		return string.Concat("[XmlContext:", this.Type, "]");
	}
}
