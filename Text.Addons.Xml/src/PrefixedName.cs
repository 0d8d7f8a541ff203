using QuaneniaSoftware.Text;
using System;

/// <summary>
/// An XML name in the text, read as a prefix and a local name.
/// </summary>
internal class PrefixedName
{
	/// <summary>
	/// The character between the prefix and the local name.
	/// </summary>
	public const char PrefixSeparator = ':';

	public PrefixedName()
	{
	}

	/// <summary>
	/// Gets the local name: the text after the separator, or the whole name.
	/// </summary>
	public string LocalName
	{
		get
		{
			string text = this.Text;
			if (text == null)
			{
				return null;
			}
			int index = text.IndexOf(PrefixSeparator);
			return (index == -1 ? text : text.Substring(index + 1));
		}
	}

	/// <summary>
	/// Gets the prefix, or <see langword="null"/> when the name has none.
	/// </summary>
	public string Prefix
	{
		get
		{
			string text = this.Text;
			if (text == null)
			{
				return null;
			}
			int index = text.IndexOf(PrefixSeparator);
			return (index == -1 ? null : text.Substring(0, index));
		}
	}

	/// <summary>
	/// Gets or sets the range of the name in the snapshot.
	/// </summary>
	public TextSnapshotRange Range
	{
		get;
		set;
	}

	private string Text
	{
		get
		{
			if (this.Range.IsDeleted)
			{
				return null;
			}
			string text = this.Range.Text;
			return (text != null ? text.Trim() : null);
		}
	}

	public override string ToString()
	{
		return string.Concat("[PrefixedName:", this.Text, "]");
	}
}
