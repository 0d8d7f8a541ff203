/*
 * Holds one parse result: the tree, its errors and the snapshot that was parsed. Each value is
 * written through its Set method and read back through the matching read-only property.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

internal class IronyParseData : IIronyParseData
{

	// Fields
	private object parseTree;
	/// <summary>
	/// Stays null if no tree was produced.
	/// </summary>
	private IEnumerable<IParseError> errors;
	private ITextSnapshot snapshot;

	// Properties
	public object ParseTree
	{
		get
		{
			return this.parseTree;
		}
	}

	public IEnumerable<IParseError> Errors
	{
		get
		{
			return this.errors;
		}
	}

	public ITextSnapshot Snapshot
	{
		get
		{
			return this.snapshot;
		}
	}

	// Methods
	public void SetParseTree(object value)
	{
		this.parseTree = value;
	}

	public void SetErrors(IEnumerable<IParseError> value)
	{
		this.errors = value;
	}

	public void SetSnapshot(ITextSnapshot value)
	{
		this.snapshot = value;
	}
}
