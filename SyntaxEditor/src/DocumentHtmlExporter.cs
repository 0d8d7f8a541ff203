/// <summary>
/// Provides a mechanism for exporting code content to Html without the surrounding document markup.
/// </summary>
internal class DocumentHtmlExporter : HtmlExporterBase
{
	protected override bool HasHeaderBlock => false;

	///<summary>
	///Gets whether the surrounding HTML document markup is left out of the export.
	///</summary>
	protected override bool IsFragment => true;

	/// <summary>
	/// Gets a description of the format exported by the exporter.
	/// </summary>
	/// <value>Returns the XHtml format.</value>
	public override string DataFormat => "XHtml";
}
