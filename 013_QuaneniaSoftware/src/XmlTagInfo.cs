using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;

internal class XmlTagInfo
{
	public XmlTagInfo()
	{
		this.Children = new List<PrefixedName>();
		this.Namespaces = new Dictionary<string, string>();
	}

	public IAstNode AstNode
	{
		get;
		set;
	}

	public IList<PrefixedName> Children
	{
		get;
		private set;
	}

	public TextSnapshotRange? OptionalRange
	{
		get;
		set;
	}

	public string GetLocalName
	{
		get
		{
			string text = this.TextRange.Text;
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			int index = text.IndexOf("", StringComparison.Ordinal);
			if (index == -1)
			{
				return text.Trim();
			}
			return text.Substring(index + 1).Trim();
		}
	}

	public IDictionary<string, string> Namespaces
	{
		get;
		private set;
	}

	public string GetPrefix
	{
		get
		{
			string text = this.TextRange.Text;
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			int index = text.IndexOf("", StringComparison.Ordinal);
			if (index == -1)
			{
				return null;
			}
			return text.Substring(0, index).Trim();
		}
	}

	public TextSnapshotRange TextRange
	{
		get;
		set;
	}

	public override string ToString()
	{
		return string.Concat("", this.GetLocalName, "");
	}
}
