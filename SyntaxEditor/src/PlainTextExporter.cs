/*
 * Configures the shared exporter base with its own format name, as a whole document with a header
 * block rather than a fragment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

internal class PlainTextExporter : HtmlExporterBase
{
	public override string DataFormat
	{
		get
		{
			return "\u0017畷簹苻芽";
		}
	}

	protected override bool IsFragment
	{
		get { return false; }
	}

	protected override bool HasHeaderBlock
	{
		get { return true; }
	}
}
