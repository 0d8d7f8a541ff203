/// <summary>
/// Provides a mechanism for exporting code content to an Html document.
/// </summary>
internal class ClipboardHtmlExporter : HtmlExporterBase
{
	protected override bool HasHeaderBlock => false;

	///<summary>
	///Gets whether the surrounding HTML document markup is left out of the export.
	///</summary>
	protected override bool IsFragment => false;

	/// <summary>
	/// Gets a description of the format exported by the exporter.
	/// </summary>
	/// <value>Returns the Html format.</value>
	public override string DataFormat => "Html";
}
