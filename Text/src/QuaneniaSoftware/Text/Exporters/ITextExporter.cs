using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>
	/// Writes ranges of a snapshot out in a data format, such as HTML or RTF.
	/// </summary>
	public interface ITextExporter {

		/// <summary>Gets the clipboard data format name.</summary>
		string DataFormat { get; }

		/// <summary>Returns the ranges written in the format.</summary>
		string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges);
	}
}
