#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

internal class SyntaxRtfExporter : TextExporterBase, IRtfTextExporter {

	private string _fontFamily;
	private double _fontSizeInPoints;

	/// <summary>
	/// Gets the data format for the RTF exporter.
	/// </summary>
	/// <value>The <see cref="String"/> value of the data format.</value>
	public override string DataFormat {
		get {
			return DataFormats.Rtf;
		}
	}

	/// <summary>
	/// Gets or sets the font family to use as the source of the formatting information.
	/// </summary>
	/// <value>The font family to use.</value>
	public string FontFamily {
		get { return _fontFamily; }
		set { _fontFamily = value; }
	}

	/// <summary>
	/// Gets or sets the point size of the font to use as the source of the formatting information.
	/// </summary>
	/// <value>The point size of the font.</value>
	public double FontSizeInPoints {
		get { return _fontSizeInPoints; }
		set { _fontSizeInPoints = value; }
	}

	/// <summary>
	/// Sanitizes the specified string using RTF encoding rules.
	/// </summary>
	/// <param name="sb">The string builder into which the content is appended.</param>
	/// <param name="content">The string content to sanitize.</param>
	private static void AppendRtfEncoded(StringBuilder sb, string content) {
		for (int index = 0; index < content.Length; index++) {
			char nextChar = content[index];

			// Escape any special characters
			switch (nextChar) {
				case '\\':
					sb.Append(@"\\");
					break;
				case '{':
					sb.Append(@"\{");
					break;
				case '}':
					sb.Append(@"\}");
					break;
				case '\n': // Line feed
					sb.Append("\\par\r\n");
					break;
				case '\r': // Carriage return
					break;
				default:
					if (nextChar > 0xff) // Unicode
						sb.Append(@"\u").Append(((int)(short)nextChar).ToString(CultureInfo.InvariantCulture)).Append('?');
					else
						sb.Append(nextChar);
					break;
			}
		}
	}

	/// <summary>
	/// Applies the specified highlighting style returning the current (font) style.
	/// </summary>
	/// <param name="sb">The string builder into which the content is appended.</param>
	/// <param name="registry">The highlighting style registry.</param>
	/// <param name="currentStyle">The current highlighting style.</param>
	/// <param name="classificationTag">The new <see cref="IClassificationTag"/>.</param>
	/// <param name="colors">A list of colors to build the color table from.</param>
	/// <returns>The current <see cref="IHighlightingStyle"/>.</returns>
	private static IHighlightingStyle ApplyHighlightingStyle(StringBuilder sb, IHighlightingStyleRegistry registry, IHighlightingStyle currentStyle, IClassificationTag classificationTag, List<Color> colors) {
		IHighlightingStyle prevStyle = currentStyle;

		IClassificationType classificationType;
		if (classificationTag != null)
			classificationType = classificationTag.ClassificationType;
		else
			classificationType = null;

		if (classificationType != null)
			currentStyle = HighlightingStyleExtensions.GetHighlightingStyle(registry, classificationTag, classificationType);
		else
			currentStyle = null;

		if (prevStyle == currentStyle)
			return currentStyle;

		// Close prev styles if necessary
		if ((prevStyle != null) && !prevStyle.HasDefaultFormatting) {
			if ((prevStyle.Bold != null) && prevStyle.Bold.Value)
				sb.Append(@"\b0");
			if ((prevStyle.Italic != null) && prevStyle.Italic.Value)
				sb.Append(@"\i0");
			if (
				(prevStyle.UnderlineStyle != HighlightingStyleLineStyle.None) &&
				(prevStyle.UnderlineStyle != HighlightingStyleLineStyle.Default)
			)
				sb.Append(@"\ulnone");
			sb.Append(@"\cf0");
			sb.Append(" ");
		}

		// Open new style elements if necessary
		if ((currentStyle != null) && !currentStyle.HasDefaultFormatting) {
			SolidColorBrush brush = currentStyle.Foreground as SolidColorBrush;

			Color foregroundColor;
			if ((brush != null) && (brush.Color.A > 0)) // Is visible in RTF
				foregroundColor = brush.Color;
			else
				foregroundColor = Colors.Black;

			int index = colors.IndexOf(foregroundColor) + 1;
			if (index == 0) {
				colors.Add(foregroundColor);
				index = colors.Count;
			}
			sb.Append(@"\cf" + index);

			if ((currentStyle.Bold != null) && currentStyle.Bold.Value)
				sb.Append(@"\b");
			if ((currentStyle.Italic != null) && currentStyle.Italic.Value)
				sb.Append(@"\i");
			if (
				(currentStyle.UnderlineStyle != HighlightingStyleLineStyle.None) && 
				(currentStyle.UnderlineStyle != HighlightingStyleLineStyle.Default)
			)
				sb.Append(@"\ul");
			sb.Append(" ");
		}

		return currentStyle;
	}

	/// <summary>
	/// Exports the text in the specified snapshot range as a string.
	/// </summary>
	/// <param name="snapshot">The snapshot to export text from.</param>
	/// <param name="textRanges">The collection of <see cref="TextRange"/> objects to export.</param>
	/// <returns>The exported text.</returns>
	/// <remarks>
	/// Text should be exported in the insertion order of <paramref name="textRanges" />.
	/// </remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges) {
		if (snapshot == null)
			throw new ArgumentNullException("snapshot");
		if (textRanges == null)
			throw new ArgumentNullException("textRanges");

		// Ignore empty ranges
		if (textRanges.Count == 0)
			return null;

		// Initialize values
		var registry = GetHighlightingStyleRegistry() ?? AmbientHighlightingStyleRegistry.Instance;
		StringBuilder sb = new StringBuilder();
		List<Color> colors = new List<Color>();
		colors.Add(Colors.Black);

		// Get the taggers
		ICodeDocument document = snapshot.Document as ICodeDocument;
		ITagger<ITokenTag> tokenTagger = null;
		if (document != null)
			document.Properties.TryGetValue(typeof(ITagger<ITokenTag>), out tokenTagger);
		ITagger<IClassificationTag> classificationTagger = tokenTagger as ITagger<IClassificationTag>;

		// Iterate through each text range to export
		foreach (TextRange textRange in textRanges) {
			TextRange normalizedTextRange = textRange.NormalizedTextRange;

			// Each text range after the first is preceded by an enter
			if (sb.Length > 0)
				AppendRtfEncoded(sb, "\r\n");

			IEnumerable<TagSnapshotRange<IClassificationTag>> classifiedRanges;
			if (classificationTagger != null)
				classifiedRanges = classificationTagger.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { new TextSnapshotRange(snapshot, normalizedTextRange) }), null);
			else
				classifiedRanges = null;

			if (classifiedRanges == null) {
				AppendRtfEncoded(sb, snapshot.GetSubstring(normalizedTextRange, LineTerminator.Newline));
			}
			else {
				int tempOffset = normalizedTextRange.StartOffset;
				IHighlightingStyle prevStyle = null;

				// Iterate through classified ranges...
				foreach (TagSnapshotRange<IClassificationTag> range in classifiedRanges) {
					// Skip ranges outside of the text range
					if ((range.SnapshotRange.EndOffset <= normalizedTextRange.StartOffset) || (range.SnapshotRange.StartOffset >= normalizedTextRange.EndOffset))
						continue;

					// Output unstyled text up to range
					if (tempOffset < range.SnapshotRange.StartOffset) {
						prevStyle = ApplyHighlightingStyle(sb, registry, prevStyle, null, colors);
						AppendRtfEncoded(sb, snapshot.GetSubstring(new TextRange(tempOffset, range.SnapshotRange.StartOffset), LineTerminator.Newline));
						tempOffset = range.SnapshotRange.StartOffset;
					}
		
					// Output this range
					prevStyle = ApplyHighlightingStyle(sb, registry, prevStyle, range.Tag, colors);
					AppendRtfEncoded(sb, snapshot.GetSubstring(new TextRange(tempOffset, Math.Min(range.SnapshotRange.EndOffset, normalizedTextRange.EndOffset)), LineTerminator.Newline));
					tempOffset = range.SnapshotRange.EndOffset;
				}
		
				// Output remaining text at end
				prevStyle = ApplyHighlightingStyle(sb, registry, prevStyle, null, colors);
				if (tempOffset < normalizedTextRange.LastOffset)
					AppendRtfEncoded(sb, snapshot.GetSubstring(new TextRange(tempOffset, normalizedTextRange.LastOffset), LineTerminator.Newline));
			}
		}

		// Build the finally result
		StringBuilder colorTableBuilder = new StringBuilder();
		colorTableBuilder.Append(@"{\colortbl;");
		foreach (Color color in colors)
			colorTableBuilder.AppendFormat(CultureInfo.InvariantCulture, @"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
		colorTableBuilder.Append("}");

		string foldedResult = String.Format(CultureInfo.InvariantCulture, @"{{\rtf1\ansi\deff0{{\fonttbl{{\f0{0} {1};}}}}{2}{3}\f0{4}}}{5}", 
			@"\froman \fcharset0 \fprq2",
			FontFamily ?? string.Empty,
			colorTableBuilder,
			(FontSizeInPoints > 0.1) ?  @"\fs" + (Math.Round(FontSizeInPoints) * 2) : string.Empty, 
			sb,
			"\r\n"
		);

		// Replace multiple line endings, depending on the environment
		switch (LineTerminator) {
			case LineTerminator.CarriageReturn:
				return foldedResult.Replace("\r\n", "\r");
			case LineTerminator.CarriageReturnNewline:
				return foldedResult;
			default:
				return foldedResult.Replace("\r\n", "\n");
		}
	}
}
