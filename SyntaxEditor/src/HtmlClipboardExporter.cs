/*
 * Wraps the base class's HTML export for the clipboard. The output sits between fixed text blocks,
 * with the builder length recorded at each boundary, and those four positions are then written
 * back into the text by replacing marker strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Versioning;
using System.Text;
using System.Windows;
using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

internal class HtmlClipboardExporter : DocumentHtmlExporter
{
	public HtmlClipboardExporter()
	{
	}

	public override string DataFormat
	{
		get
		{
			// Reports WPF's HTML clipboard format name, so callers store this output under that
			// format.
			return System.Windows.DataFormats.Html;
		}
	}

	public override string Export(QuaneniaSoftware.Text.ITextSnapshot snapshot, System.Collections.Generic.ICollection<QuaneniaSoftware.Text.TextRange> textRanges)
	{
		string str = "\u0011ož㢹㲫㢷㦿唩厫與橭洯栱倳勵";
		string item = "\n旽瞿^癡蕧砩硫”胭礯蜱蜳艵苷蘹艻蔽脿";
		string str2 = "\u001b旽榿瞡董磥培硧曩堫札点牳渵瘷渹";
		string item2 = "\u001e瞿瘡暣眥矧瞩瞫瞭藣硥硧琩穫筭硯";
		string arg = "?瞿瘡暣眥矧瞩瞫瞭藣俣健儧圩唫呭唯唱唳ム堵唻";
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(str);
		// Each recorded position is the builder's character count at that moment, which is the
		// index where the next block starts.
		int startHtml = stringBuilder.Length;
		stringBuilder.Append(str2 + item + item2);
		int startFragment = stringBuilder.Length;
		stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, arg, new object[]
		{
			base.Export(snapshot, textRanges)
		}));
		// This marks the end of the wrapped base export, taken before the closing block is
		// appended.
		int endFragment = stringBuilder.Length;
		stringBuilder.Append(item2);
		int endHtml = stringBuilder.Length;
		// Each marker is replaced by its own formatted value, pairing startHtml, endHtml,
		// startFragment and endFragment with distinct markers.
		stringBuilder.Replace("ÿÿÿÿ", string.Format(CultureInfo.InvariantCulture, "Ù堛堍堙垻烝Հ塤＝萟", new object[]
		{
			startHtml
		}));
		stringBuilder.Replace("ÚÿÚÿ", string.Format(CultureInfo.InvariantCulture, "Ù堛堍堙垻烝Ձ塤＝萟", new object[]
		{
			endHtml
		}));
		stringBuilder.Replace("ÛÿÛÿ", string.Format(CultureInfo.InvariantCulture, "Ù堛堍堙垻烝Â塤＝萟", new object[]
		{
			startFragment
		}));
		stringBuilder.Replace("ÜÿÜÿ", string.Format(CultureInfo.InvariantCulture, "Ù堛堍堙垻烝Ã塤＝萟", new object[]
		{
			endFragment
		}));
		return stringBuilder.ToString();
	}
}
