/*
 * A mutable record of one parsed tag: its AST node, name range, optional end-tag range, attribute
 * names and namespace declarations. ElementContext reads it to build an element context. LocalName
 * and Prefix are computed from the name range text on each read.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;

internal class XmlTagInfo
{
	public XmlTagInfo()
	{
		// The collections are created here and have private setters, so they are never null.
		this.AttributeNames = new List<PrefixedName>();
		this.Namespaces = new Dictionary<string, string>();
	}

	public IAstNode AstNode
	{
		get;
		set;
	}

	public IList<PrefixedName> AttributeNames
	{
		get;
		private set;
	}

	public TextSnapshotRange? EndTagRange
	{
		get;
		set;
	}

	public string LocalName
	{
		get
		{
			string text = this.NameRange.Text;
			// A null or empty name text gives null for both LocalName and Prefix.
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

	public string Prefix
	{
		get
		{
			string text = this.NameRange.Text;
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

	public TextSnapshotRange NameRange
	{
		get;
		set;
	}

	public override string ToString()
	{
		return string.Concat("", this.LocalName, "");
	}
}
