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
		private set;
	}
	internal IList<IXmlElementContext> ElementHierarchy2
	{
		set
		{
			this.ElementHierarchy = value;
		}
	}
	public TextSnapshotRange? InitializationSnapshotRange
	{
		get;
		private set;
	}
	internal TextSnapshotRange? InitializationSnapshotRange2
	{
		set
		{
			this.InitializationSnapshotRange = value;
		}
	}
	public IDictionary<string, string> NamespaceDeclarations
	{
		get;
		private set;
	}
	internal IDictionary<string, string> NamespaceDeclarations2
	{
		set
		{
			this.NamespaceDeclarations = value;
		}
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
		private set;
	}
	internal IXmlAttributeContext TargetAttribute2
	{
		set
		{
			this.TargetAttribute = value;
		}
	}
	public IXmlElementContext TargetElement
	{
		get;
		private set;
	}
	internal IXmlElementContext TargetElement2
	{
		set
		{
			this.TargetElement = value;
		}
	}
	public XmlContextType Type
	{
		get;
		private set;
	}
	internal XmlContextType Type2
	{
		set
		{
			this.Type = value;
		}
	}
	public XmlParseContext(TextSnapshotOffset snapshotOffset, IXmlSchemaResolver schemaResolver)
	{
		if (snapshotOffset.IsDeleted)
		{
			throw new ArgumentNullException("snapshotOffset");
		}
		this.SnapshotOffset = snapshotOffset;
		this.SchemaResolver = schemaResolver;
		this.Type = XmlContextType.None;
	}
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
		return this.Type.GetHashCode() ^ this.InitializationSnapshotRange.GetHashCode();
	}
	public override string ToString()
	{
		return string.Concat("[XmlContext:", this.Type, "]");
	}
}
