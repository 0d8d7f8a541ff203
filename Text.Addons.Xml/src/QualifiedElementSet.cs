using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;

/// <summary>
/// The schema elements that belong to one qualified name, such as the members of a substitution group.
/// </summary>
internal class QualifiedElementSet : Collection<XmlSchemaElement>
{
	public QualifiedElementSet(XmlQualifiedName name)
	{
		this.Name = name;
	}

	/// <summary>
	/// Gets the qualified name the elements belong to.
	/// </summary>
	public XmlQualifiedName Name
	{
		get;
		private set;
	}

	protected override void InsertItem(int index, XmlSchemaElement item)
	{
		if (item == null || this.Contains(item))
		{
			return;
		}
		base.InsertItem(index, item);
	}
}
